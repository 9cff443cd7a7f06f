/*
 * An empty MonoBehaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class PortOfEntryTradeMember : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
