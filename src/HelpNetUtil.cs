using UnityEngine;
/// <summary>
/// Empty Unity component with no state; its Start and Update do nothing.
/// </summary>
public class HelpNetUtil : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
