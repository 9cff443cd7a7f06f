/*
 * Keeps this object's Text font equal to GameDef.currentlagfont, reapplying it on each
 * FontChange_Event and on enable; the overload applies a given non-null font instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontChangeScript : MonoBehaviour
{
	private Text mText;

	void Awake(){
		GameDef.FontChange_Event += SetFont;
		SetFont ();
	}
	public void SetFont()
	{ 
		if (mText == null) {
			mText = this.gameObject.GetComponent<Text> ();
		}
		if(GameDef.currentlagfont != null)
		mText.font = GameDef.currentlagfont;
	}
	void OnEnable(){
		if(GameDef.currentlagfont != null)
			mText.font = GameDef.currentlagfont;
	}

	void OnDestroy(){
		GameDef.FontChange_Event -= SetFont;
	}

	public void SetFont(Font font )
	{ 
		if (mText == null) {
			mText = this.gameObject.GetComponent<Text> ();
		}
		if(font != null)
			mText.font = font;
	}
}
