/*
 * Blinks two sets of UI points by swapping each image between two sprites every 0.8 s, and resizes
 * each image to its new sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightCtr : MonoBehaviour
{

	public Image[] bigPoint;
	public Image[] smallPoint;
	public Sprite[] smallImage;
	public Sprite[] bigImage;
	float time = 0.0f;
	float rate = 0.8f;
	void Update ()
	{
		time += Time.deltaTime;
		// time cycles from 0 to 1.6 s. Below rate it shows small[1] and big[0]; from rate on it
		// shows small[0] and big[1], and then resets.
		if (time >= rate) {
			if (time >= rate * 2) {
				time = 0;
			}
			// bigPoint is indexed by smallPoint's length, so it needs at least as many entries.
			for (int i = 0; i < smallPoint.Length; i++) {
				smallPoint [i].sprite = smallImage [0];
				bigPoint [i].sprite = bigImage [1];
				smallPoint [i].SetNativeSize ();
				bigPoint [i].SetNativeSize ();
			}
		} else {
			for (int i = 0; i < smallPoint.Length; i++) {
				smallPoint [i].sprite = smallImage [1];
				bigPoint [i].sprite = bigImage [0];
				smallPoint [i].SetNativeSize ();
				bigPoint [i].SetNativeSize ();
			}
		}
	}

	/// <summary>
	/// Restores the first-phase look but leaves time unchanged.
	/// </summary>
	public void ResetFun ()
	{
		for (int i = 0; i < smallPoint.Length; i++) {
			smallPoint [i].sprite = smallImage [1];
			bigPoint [i].sprite = bigImage [0];
			smallPoint [i].SetNativeSize ();
			bigPoint [i].SetNativeSize ();
		}
	}
}
