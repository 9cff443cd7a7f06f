/*
 * A pooled world-space help button that scales with the main camera's orthographic size. It keeps
 * mhelpBtn 0.8 units above the position stored by SetPos. The pool hooks only switch its object on
 * or off.
 */
using UnityEngine;

public class helpBtn : MonoBehaviour,IPool {

	public FindComponent myComponent;
	public Transform mhelpBtn;
	Vector3 oriPos;

	void Update () {
		// At size 3.5 the scale is 0.015, and at size 7 it is 0.03.
		transform.localScale = Vector3.one * 0.015f * Camera.main.orthographicSize / 3.5f;
		mhelpBtn.position = oriPos + Vector3.up * 0.8f;
	}
	public void SetPos(Vector3 pos)
	{
		transform.localScale = Vector3.one * 0.015f * Camera.main.orthographicSize / 3.5f;
		oriPos = pos;
		mhelpBtn.position = oriPos + Vector3.up * 0.8f;
	}
	public void PLAYpARTICLE()
	{
	}
	public void OnCreate (SimplePool poolMgr, PrefabPool pool)
	{
	}
	public void OnUse ()
	{
		this.gameObject.SetActive(true);
	}
	
	public void OnDes ()
	{
		this.gameObject.SetActive(false);
	}
}
