using UnityEngine;

public class DropdownSortingLayer : MonoBehaviour
{
    public string sortingLayerName;

    // Use this for initialization
    void Start()
    {
        // Without a Canvas on this object the sorting layer name is silently ignored.
        Canvas canvas = this.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingLayerName = sortingLayerName;
        }
    }
}
