/*
 * Drives a countdown widget toward an end timestamp measured against GameData.mServerTimestamp. It
 * shows the remaining time, a fill bar and the diamond cost to skip. progressBar caches sprites,
 * stores the end time and callback, draws the first frame and activates the object. Update then
 * refreshes the display each frame. Once the time is up, it shows zeros, fires the stored callback
 * once and deactivates. HideState and ShowState switch off or on the image and labels that share
 * the skipImage cache.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class resourcesSkip : MonoBehaviour {

	public Text needGold,t;
	public Image t1;
	public Text nameText;
	public Text[] freeText;
	Sprite lowSprite;
	Sprite oriSprite;
	string oriName = string.Empty;
	/// <summary>
	/// Fired once when the countdown ends and then cleared, so it cannot fire twice.
	/// </summary>
	TimeCallBack callBack = null;
	/// <summary>
	/// Full duration in seconds, used as the denominator of the fill ratio.
	/// </summary>
	float totalTime;
	System.TimeSpan ts;
	/// <summary>
	/// End timestamp in the same seconds scale as GameData.mServerTimestamp.
	/// </summary>
	int lastTime;
	Image skipImage;
	void Start()
	{
	}

	void Update(){
		// Tests the ts left from the previous frame before recomputing it. The frame that reaches
		// zero therefore still draws, and completion runs on the next frame.
		if (ts.TotalSeconds > 0) {
			ts = new System.TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
			int needGoldNum = ComUtil.GetSkipDiamondByTime(lastTime - GameData.mServerTimestamp);
			// A cost of zero switches to the free look: the "-free" sprite, two localized labels
			// and the parent's Animator enabled. Otherwise the original sprite returns, the
			// Animator is disabled and the scale is reset to one.
			if(needGoldNum == 0)
			{
				needGold.text = string.Empty;
				gameObject.GetComponent<Image> ().sprite = lowSprite;
				freeText[0].text = TableMgr.GetLanguageValue(453);
				freeText[1].text = TableMgr.GetLanguageValue(589);

				transform.parent.GetComponent<Animator>().enabled = true;


			}
			else
			{
				needGold.text = needGoldNum.ToString();
				gameObject.GetComponent<Image> ().sprite = oriSprite;
				freeText[0].text = string.Empty;
				freeText[1].text = string.Empty;
				transform.parent.GetComponent<Animator>().enabled = false;
				transform.localScale = Vector3.one;


			}

			// Days are folded into hours. Example: 90061 s is 1 day, 1 h, 1 min and 1 s, which
			// shows as "25:01:01".
			t.text = (ts.Days * 24 + ts.Hours).ToString ("00") + ":" + ts.Minutes.ToString ("00") + ":" + ts.Seconds.ToString ("00");
			// The fill grows as time passes. Example: 300 s left of 1200 gives 1 - 0.25 = 0.75.
			t1.fillAmount = 1 - Mathf.Clamp01((float)ts.TotalSeconds / (float)totalTime);
		} else {
			t.text = "00:00:00";
			t1.fillAmount = 1;
			if(callBack != null)
			{
				callBack();
				callBack = null;
			}

			// Deactivating stops Update until progressBar activates the object again.
			gameObject.SetActive(false);
		}
	}
	public void progressBar(int overTime,int putTime, string productName, TimeCallBack _action = null){
		// Only the first call caches the original sprite and looks up its variant named with
		// "-free". Later calls reuse these.
		if (oriSprite == null) {
			oriSprite = gameObject.GetComponent<Image>().sprite;
			oriName = gameObject.GetComponent<Image>().sprite.name;
			lowSprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(oriName+"-free");
		}
		
		// Replaces any pending callback, and passing null removes it.
		callBack = _action;
		nameText.text = productName;
		lastTime = overTime;
		totalTime = putTime;
		ts = new System.TimeSpan(0, 0, lastTime - GameData.mServerTimestamp);
		int needGoldNum = ComUtil.GetSkipDiamondByTime(lastTime - GameData.mServerTimestamp);
		needGold.text = needGoldNum.ToString();
		// The free state here sets only the first label and leaves the Animator unchanged. Update
		// applies the full free state on the next frame.
		if(needGoldNum == 0)
		{
			needGold.text = string.Empty;
			gameObject.GetComponent<Image> ().sprite = lowSprite;
			freeText[0].text = TableMgr.GetLanguageValue(453);
			freeText[1].text = string.Empty;
		}
		else
		{
			needGold.text = needGoldNum.ToString();
			gameObject.GetComponent<Image> ().sprite = oriSprite;
			freeText[0].text = string.Empty;
			freeText[1].text = string.Empty;
		}

		if (ts.TotalSeconds > 0) {
			t.text = (ts.Days * 24 + ts.Hours).ToString ("00") + ":" + ts.Minutes.ToString ("00") + ":" + ts.Seconds.ToString ("00");
			t1.fillAmount = 1 - Mathf.Clamp01((float)ts.TotalSeconds / (float)totalTime);
		} else {
			t.text = "00:00:00";
			t1.fillAmount = 1;
		}
		gameObject.SetActive (true);
	}

	public void SetCallBack(TimeCallBack _action)
	{
		// Runs the action at once only when the countdown is already over. Otherwise the action is
		// neither run nor stored.
		if (ts.TotalSeconds <= 0) {
			Log.Error("回调了一次");
			_action();
		}
	}
	public void SetTime(int _time){
		// Only the end time changes. Update applies it on the next frame, as long as ts is still
		// positive.
		lastTime = _time;
	}
	public int GetSkipDiamond(){
		return ComUtil.GetSkipDiamondByTime(lastTime - GameData.mServerTimestamp);
	}
	public bool HideState()
	{
		if(skipImage == null)
		{
			skipImage = GetComponent<Image>();
		}
		// During the two skip-factory tutorial steps everything stays visible. Both branches
		// return false.
		if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipFactory || TutorialModel.CurrentIndex == TutorialModel.Index_IntroSkipFactory)
		{
			return false;
		}
		else
		{
			skipImage.enabled = false;
			needGold.enabled = false;
			nameText.enabled = false;
			freeText[0].enabled = false;
			freeText[1].enabled = false;
			return false;
		}
		
	}

	public bool ShowState()
	{

		if(skipImage == null)
		{
			skipImage = GetComponent<Image>();
		}
		skipImage.enabled = true;
		needGold.enabled = true;
		nameText.enabled = true;
		freeText[0].enabled = true;
		freeText[1].enabled = true;
		// Always returns true.
		return true;
		
	}
}
