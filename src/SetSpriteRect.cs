/*
 * Once, in Awake, writes the sprite's rectangle within its texture, normalized to 0..1, into the
 * material property named by shaderPropertyNameForRect. A SpriteRenderer takes precedence over an
 * Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetSpriteRect : MonoBehaviour
{
	public string shaderPropertyNameForRect = "_Rect";


	void Awake()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer>();

		if (sr != null) {
			SetSpriteRectForSpriteRenderer (sr);
		} else {
			Image img = GetComponent<Image>();
			if (img != null) {
				SetSpriteRectForImage (img);
			}
		}


	}

	void Update()
	{

	}

	private void SetSpriteRectForSpriteRenderer(SpriteRenderer sr)
	{
		// Offset goes in x,y and size in z,w. A 128x64 sprite at (256,0) in a 512x256 texture
		// gives (0.5, 0, 0.25, 0.25).
		Rect r = sr.sprite.rect;

		Vector4 v = Vector4.zero;
		v.x = r.x / sr.sprite.texture.width;
		v.y = r.y / sr.sprite.texture.height;
		v.z = r.width / sr.sprite.texture.width;
		v.w = r.height / sr.sprite.texture.height;

		sr.material.SetVector (shaderPropertyNameForRect, v);
	}

	private void SetSpriteRectForImage(Image image)
	{
		Rect r = image.sprite.rect;

		Vector4 v = Vector4.zero;
		v.x = r.x / image.sprite.texture.width;
		v.y = r.y / image.sprite.texture.height;
		v.z = r.width / image.sprite.texture.width;
		v.w = r.height / image.sprite.texture.height;

		image.material.SetVector (shaderPropertyNameForRect, v);
	}
}
