/*
 * Draws a bar whose foreground width equals the background width times Progress, clamped to 0..1.
 * For example, a width of 200 at 0.25 gives 50, and the height is unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ProgressSlider : MonoBehaviour
{
	public RectTransform backroundImage;
	public RectTransform foregroundImage;
	private float progress;

	public float Progress
	{
		get
		{
			return progress;
		}
		set
		{
			progress = Mathf.Clamp(value, 0f, 1f);
			foregroundImage.sizeDelta = new Vector2(backroundImage.sizeDelta.x * progress, foregroundImage.sizeDelta.y);
		}
	}

	void Start()
	{

	}

	void Update()
	{

	}
}
