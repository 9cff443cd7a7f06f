/*
 * Copies this renderer's sprite region into a new texture at Start and shows it on a second
 * renderer. CheckSprite then tests whether the mouse is over a non-transparent pixel, mapping
 * world position to texture coordinates with an optional power warp.
 */
using UnityEngine;

public class SpriteShiBiePoint : MonoBehaviour
{
	/// <summary>
	/// 精灵图片
	/// </summary>
	public Sprite SPRITE;
	//用于检测的可读写纹理，由SPRITE生成
	public Texture2D sourceTex;
	public Texture2D destTex;
	private Color[] destPix;
	// 另外随便挂一个精灵对象，用于显示生成的纹理图
	public SpriteRenderer Spritelll;
	//较大的值使检测区域扭曲度更大
	public float warpFactor = 1f;
	void Start ()
	{
		SPRITE = GetComponent<SpriteRenderer> ().sprite;
		sourceTex = new Texture2D ((int)SPRITE.rect.width, (int)SPRITE.rect.height);

		//以下代码获得图片你矩形区域的像素颜色，然后写入到可读写纹理图(sourceTex)里面
		for (int y = (int)SPRITE.rect.y; y < SPRITE.rect.y + SPRITE.rect.height; y++) {
			for (int x = (int)SPRITE.rect.x; x < SPRITE.rect.x + SPRITE.rect.width; x++) {
				// The pixels are shifted so the region's corner (rect.x, rect.y) lands at (0,0).
				// GetPixel needs the sprite's texture to be readable.
				sourceTex.SetPixel (x - (int)SPRITE.rect.x, y - (int)SPRITE.rect.y, SPRITE.texture.GetPixel (x, y));
			}
		}
		sourceTex.Apply ();
		Spritelll.sprite = Sprite.Create (sourceTex, new Rect (0f, 0f, (int)SPRITE.rect.width, (int)SPRITE.rect.height), new Vector2 (0.5f, 0.5f));
	}


	/// <summary>
	/// 检测鼠标当前位置是否落在精灵的不透明像素上
	/// </summary>
	public bool CheckSprite ()
	{
		int x = 0;
		int y = 0;

		//获得鼠标相对于世界坐标的坐标
		Vector3 worldmousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		//计算sprite左下角对于世界坐标的坐标
		Vector3 lowerLeft = new Vector3 (transform.position.x - sourceTex.width / 200f, transform.position.y - sourceTex.height / 200f, 0);
		//判断鼠标是否落在了sprite矩形里
		if (worldmousePosition.x > lowerLeft.x + 0.01f && worldmousePosition.y > lowerLeft.y + 0.01f &&
		   worldmousePosition.x < (lowerLeft.x - 0.01f + (float)sourceTex.width / 100) && worldmousePosition.y < (lowerLeft.y - 0.01f + (float)sourceTex.height / 100)) 
		{
			x = (int)((worldmousePosition.x - lowerLeft.x) * 100);
			y = (int)((worldmousePosition.y - lowerLeft.y) * 100);
			//获得当前点对于绘图矩形区域的x值的百分比
			float percent_x = x * 1f / sourceTex.width;
			//获得当前点对于绘图矩形区域的y值的百分比
			float percent_y = y * 1f / sourceTex.height;
			//通过x的百分比获得指数值，使x轴的百分比产生扭曲
			float warpU = Mathf.Pow (percent_x, warpFactor);
			// 通过y的百分比获得指数值，使y轴的百分比产生扭曲
			float warpV = Mathf.Pow (percent_y, warpFactor);
			//此时通过使用扭曲过的百分比来获得像素颜色
			Color color = sourceTex.GetPixelBilinear (warpU, warpV);

			// Any alpha above zero counts as a hit.
			if (color.a > 0f) {
				return true;
			} else {
				return false;
			}

		} else {
			return false;
		}
	}
}
