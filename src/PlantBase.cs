/*
 * Empty MonoBehaviour; Start and Update do nothing and it holds no state.
 */
using UnityEngine;

public class PlantBase : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}
}
