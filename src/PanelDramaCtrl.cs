/*
 * Shows a story dialogue over a dark mask, one line at a time. A character portrait slides in from
 * the left or right edge, and its text bubble is sized to the localized text. OnShow picks the
 * first line and fades the mask in: type 0 takes a main story line by drama index, type 1 a friend
 * NPC's line. Each tap on the mask runs nextPlay, which follows TriggerID from line to line until
 * a line has TriggerID 0; it then reports the drama through SendEvent and closes. isMoving and
 * isOpen ignore taps while portraits or the mask are still animating.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Plugins.Options;


public class PanelDramaCtrl : UGUIUIBase {

    private FindComponent mMask;
    private Image mleft;
    private Text mleftText;
	private GameObject mleftObj;
	private Image mright;
	private Text mrightText;
	private GameObject mrightObj;

	/// <summary>
	/// True only from the end of the mask fade-in until CloseThisUI starts. Taps outside that
	/// window are ignored, and the close runs once.
	/// </summary>
	private bool isOpen;

	/// <summary>
	/// 0 follows mainLine and 1 follows otherLine. Any other value shows no line, and nextPlay
	/// ignores taps.
	/// </summary>
	private int dramaTpye;
	private StoryLine mainLine;
	private StoryLine otherLine;

	/// <summary>
	/// Portrait target X for each entry, read at sindex * 8 + (FaceID - 1) like dramaPrefab. The
	/// right portrait uses the negated value, so -370 on the left becomes 370 on the right.
	/// </summary>
	private int[] leftRect={-370,-274,-341,-437,-429,-380,-403,-419,
							-396,-396,-396,-396,-456,-319,-425,-441,
							-374,-397,-317,-467,-477,-417,-401,-349,
							-380,-380,-248,-442,-442,-349,-411,-274,
							-359,-393,-462,-428,-428,-374,-374,-390,
							-357,-357,-357,-357,-357,-357,-357,-430};

	/// <summary>
	/// Bubble Y for the same entry index, used for whichever side's bubble is shown.
	/// </summary>
	private int[] leftTextRect={129,129,176,114,108,129,119,119,
								119,119,96,86,68,94,68,68,
								76,92,92,63,25,113,90,90,
								106,106,106,88,65,117,148,125,
								125,125,-23,117,107,107,76,55,
								115,115,115,115,131,115,134,115};

	/// <summary>
	/// Start and exit X for the left portrait [0] and the right portrait [1]. Both portraits are
	/// reset here on show, and tweened back here on close or when the other side speaks.
	/// </summary>
	private  int[] side={-1200,1200};

	/// <summary>
	/// Tween length in seconds for every portrait slide. playDelay holds back the incoming portrait
	/// while the other one slides out at the same time.
	/// </summary>
	private float playTime=0.5f;
	private float playDelay=0.2f;

	/// <summary>
	/// Set before a slide-in starts and cleared only in its OnComplete, so nextPlay drops taps
	/// mid-slide. The direct placement in nextPlay leaves it false.
	/// </summary>
	private bool isMoving;
	/// <summary>
	/// Order matters because OnUGUIComponentInit matches names by index. The objects named leftRect
	/// and rightRect are the bubbles kept as mleftObj and mrightObj.
	/// </summary>
	public List<string> mFindNames = new List<string>
    {
        "Mask",
        "left",
        "leftText",
        "right",
        "rightText",
        "leftRect",
		"rightRect"
    };

    /// <summary>
    /// Called for each found child. The Mask's click is routed to nextPlay, so the whole mask acts
    /// as the advance button.
    /// </summary>
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        if(com.CacheGameobject.name == mFindNames[0])
        {
            mMask = com;
            com.GetListener().onClick = nextPlay;
        }
        else if(com.CacheGameobject.name == mFindNames[1])
        {
            mleft = com.YKImage;
        }
        else if(com.CacheGameobject.name == mFindNames[2])
        {
            mleftText = com.YKText;
        }
		else if(com.CacheGameobject.name == mFindNames[3])
        {
            mright = com.YKImage;
        }
        else if(com.CacheGameobject.name == mFindNames[4])
        {
            mrightText = com.YKText;
        }
		else if(com.CacheGameobject.name == mFindNames[5])
        {
            mleftObj = com.gameObject;
        }
		else if(com.CacheGameobject.name == mFindNames[6])
        {
            mrightObj = com.gameObject;
        }
    }

    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }
		
    protected override void OnCreate()
    {
    }

	void Update(){
		
	}

	/// <summary>
	/// Keeps the bubble width and sets its height to the text's preferred height plus 45, clamped
	/// to 120..300. A preferred height of 60 gives 120, 200 gives 245 and 400 gives 300.
	/// </summary>
	private void SetText(GameObject obj, Text mText)
	{
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 (obj.GetComponent<RectTransform> ().sizeDelta.x, Mathf.Clamp (mText.preferredHeight + 45, 120, 300));
	}


    /// <summary>
    /// Parks both portraits at the side positions and hides both bubbles before laying out the
    /// first line. isMoving then blocks taps until that line's slide ends.
    /// </summary>
    protected override void OnShow(object param1)
    {
        UIEventManger.Instance.SendEvent(UIEventDefine.UI_HIDE_NEWER_GUIDE, null);
        if(param1 is NPCStructUI)
        {
            NPCStructUI arg = (NPCStructUI)param1;
            dramaTpye = arg.dramaType;
			mleft.transform.localPosition = new Vector3(side[0],mleft.transform.localPosition.y,mleft.transform.localPosition.z);
			mright.transform.localPosition = new Vector3(side[1],mright.transform.localPosition.y,mright.transform.localPosition.z);
			mrightObj.SetActive(false);
			mleftObj.SetActive(false);
			isMoving = true;
            switch(dramaTpye)
            {
            case 0:
                mainLine = TableMgr.Instance.getStoryLineInfoByDramaID(PlayerDate.Instance.DramaResourcesInstance.dramaIndex);
				// Entry index from the line: CharacterID 200300 gives 200300 % 200100 = 200, then
				// / 100 = 2, and FaceID 3 then gives 2 * 8 + 2 = 18. The same index reads
				// dramaPrefab, leftRect and leftTextRect, so it must stay below 48 for the two
				// tables.
				int sindex = mainLine.CharacterID % 200100 /100;
				Sprite newSprite = MyClass.dramaPrefab[sindex * 8 + (mainLine.FaceID - 1)].GetComponent<SpriteRenderer>().sprite;
				// CharacterDir 0 puts the line on the left. Any other value uses the right
				// portrait and bubble, and the unused portrait image is disabled.
				if(mainLine.CharacterDir == 0)
				{
					mleftObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[sindex * 8 + (mainLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mleft.transform.DOLocalMoveX(leftRect[sindex * 8 + (mainLine.FaceID - 1)], playTime).OnComplete(delegate(){
						mleftObj.SetActive(true);
						isMoving = false;
					});
                    mleft.sprite = newSprite;
                    mleft.SetNativeSize();
					mleft.enabled = true;
					mright.enabled = false;
					mleftText.text = TableMgr.GetLanguageValue(mainLine.Language);
					SetText(mleftObj,mleftText);
					mrightObj.SetActive(false);
					// ImageDir 1 leaves the portrait unrotated. Any other value turns it 180
					// degrees about Y, so it shows mirrored.
					if (mainLine.ImageDir == 1)
                    {
                            mleft.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                            mleft.transform.eulerAngles = Vector3.up * 180;
                    }
				}
				else 
				{
					mrightObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[sindex * 8 + (mainLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mright.transform.DOLocalMoveX(-leftRect[sindex * 8 + (mainLine.FaceID - 1)], playTime).OnComplete(delegate(){
						mrightObj.SetActive(true);
						isMoving = false;
					});
					mleft.enabled = false;
                    mright.sprite = newSprite;
                    mright.SetNativeSize();
					mright.enabled = true;
					mrightText.text = TableMgr.GetLanguageValue(mainLine.Language);
					SetText(mrightObj,mrightText);
					mleftObj.SetActive(false);
					if (mainLine.ImageDir == 1)
                    {
                            mright.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                            mright.transform.eulerAngles = Vector3.up * 180;
                    }
				}
                break;
            case 1:
                // The friend line is looked up by the current friend NPC id and that NPC's drama
                // level index, not by a drama id.
                otherLine = TableMgr.Instance.getStoryLineInfo(PlayerDate.Instance.DramaResourcesInstance.friendCurrentNpcId, PlayerDate.Instance.DramaResourcesInstance.dramaLevelIndex(PlayerDate.Instance.DramaResourcesInstance.friendCurrentNpcId));
                int index = otherLine.CharacterID % 200100 /100;
				Sprite newSprite2 = MyClass.dramaPrefab[index * 8 + (otherLine.FaceID - 1)].GetComponent<SpriteRenderer>().sprite;
				if(otherLine.CharacterDir == 0)
				{
					mleftObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[index * 8 + (otherLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mleft.transform.DOLocalMoveX(leftRect[index * 8 + (otherLine.FaceID - 1)], playTime).OnComplete(delegate(){
						mleftObj.SetActive(true);
						isMoving = false;
					});
                    mleft.sprite = newSprite2;
                    mleft.SetNativeSize();
					mleft.enabled = true;
					mright.enabled = false;
					mleftText.text = TableMgr.GetLanguageValue(otherLine.Language);
					SetText(mleftObj,mleftText);
					mrightObj.SetActive(false);
					if (otherLine.ImageDir == 1)
                    {
                        mleft.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                        mleft.transform.eulerAngles = Vector3.up * 180;
                    }
				}
				else 
				{
					mrightObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[index * 8 + (otherLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mright.transform.DOLocalMoveX(-leftRect[index * 8 + (otherLine.FaceID - 1)], playTime).OnComplete(delegate(){
						mrightObj.SetActive(true);
						isMoving = false;
					});
					mleft.enabled = false;
                    mright.sprite = newSprite2;
                    mright.SetNativeSize();
					mright.enabled = true;
					mrightText.text = TableMgr.GetLanguageValue(otherLine.Language);
					SetText(mrightObj,mrightText);
					mleftObj.SetActive(false);
					if (otherLine.ImageDir == 1)
                    {
                        mright.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                        mright.transform.eulerAngles = Vector3.up * 180;
                    }
				}
                break;
            }
        }
		
		// Only the first show fades the mask in, to black at alpha 171/255 over 0.5 s. isOpen is
		// set when that fade ends, so a show while already open only swaps the line.
		if(!isOpen)
		{
			mMask.gameObject.SetActive(true);
			ShortcutExtensions46.DOColor(mMask.YKImage,new Color(0,0,0,171f/255),0.5f).OnComplete(delegate{
				isOpen = true;
			});
		}
    }

	/// <summary>
	/// Advances one line per tap. It returns at once while a slide runs or before the mask has
	/// finished opening, so no tap sound plays then.
	/// </summary>
	private void nextPlay(GameObject go)
	{
		if (isMoving)
			return;
		if (!isOpen)
			return;
		SoundMgr.Instance.PlayOneShot ("UI_tap", 1f);
		switch(dramaTpye)
        {
            case 0:
			// TriggerID 0 ends the chain. A non-zero TriggerOrder first generates the next plot
			// task; then the drama id is reported and the panel closes.
			if (mainLine.TriggerID == 0) {
				if(mainLine.TriggerOrder != 0)
					{
						PrimaryOrderModel.GenerateNextPlotTaskData (mainLine.TriggerOrder);
					}
                    PlayerDate.Instance.SendEvent(APPCPI_CMD.SC_STORYLINE_TRIGGER_TASK, mainLine.DramaId);
				CloseThisUI(null);
			} else {
				// mainLine is replaced before the level check. A level that is too low therefore
				// reports the next line's DramaId rather than the one just shown.
				mainLine = TableMgr.Instance.getStoryLineInfoByDramaID (mainLine.TriggerID);
				if (GamePlayerModel.UserData.Level < mainLine.level) {
                        PlayerDate.Instance.SendEvent(APPCPI_CMD.SC_STORYLINE_TRIGGER_TASK, mainLine.DramaId);
                        CloseThisUI (null);
						return;
				}
				int sindex = mainLine.CharacterID % 200100 /100;
				Sprite newSprite = MyClass.dramaPrefab [sindex * 8 + (mainLine.FaceID - 1)].GetComponent<SpriteRenderer> ().sprite;
				if (mainLine.CharacterDir == 0) {
					// A visible right bubble means the speaker changes side: the right portrait
					// slides out while the left one slides in after playDelay. Otherwise the
					// portrait is placed at its new X without a tween.
					if (mrightObj.activeSelf) {
						isMoving = true;
						mrightObj.SetActive (false);
						mright.transform.DOLocalMoveX (side [1], playTime);
						mleft.transform.DOLocalMoveX (leftRect [sindex * 8 + (mainLine.FaceID - 1)], playTime).OnComplete (delegate() {
							mleftObj.SetActive (true);
							isMoving = false;
						}).SetDelay (playDelay);
					} else {
						mleft.transform.localPosition = new Vector3 (leftRect [sindex * 8 + (mainLine.FaceID - 1)], mleft.transform.localPosition.y, mleft.transform.localPosition.z);
					}
					mleftObj.transform.localPosition = new Vector3 (mleftObj.transform.localPosition.x, leftTextRect [sindex * 8 + (mainLine.FaceID - 1)], mleftObj.transform.localPosition.z);
					mleft.sprite = newSprite;
					mleft.SetNativeSize ();
					mleft.enabled = true;
					mright.enabled = false;
					mleftText.text = TableMgr.GetLanguageValue(mainLine.Language);
					SetText (mleftObj, mleftText);
					if (mainLine.ImageDir == 1)
                    {
                            mleft.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                            mleft.transform.eulerAngles = Vector3.up * 180;
                    }
				} else {
					// Mirror of the left case: the left portrait leaves to side[0], and the right
					// one slides to the negated leftRect value.
					if(mleftObj.activeSelf)
                    {
                        isMoving = true;
                        mleftObj.SetActive(false);
						mleft.transform.DOLocalMoveX (side [0], playTime); 
                        mright.transform.DOLocalMoveX(-leftRect[sindex * 8 + (mainLine.FaceID - 1)], playTime).OnComplete(delegate(){
						mrightObj.SetActive(true);
						isMoving = false;
					}).SetDelay (playDelay);
                    }
                    else
                    {
                        mright.transform.localPosition = new Vector3(-leftRect[sindex * 8 + (mainLine.FaceID - 1)],mright.transform.localPosition.y,mright.transform.localPosition.z);
                    }
                    mrightObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[sindex * 8 + (mainLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mleft.enabled = false;
                    mright.sprite = newSprite;
                    mright.SetNativeSize();
					mright.enabled = true;
					mrightText.text = TableMgr.GetLanguageValue(mainLine.Language);
					SetText(mrightObj,mrightText);
					if (mainLine.ImageDir == 1)
                    {
                            mright.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                            mright.transform.eulerAngles = Vector3.up * 180;
                    }
				}
			}
                break;
            case 1:
			if (otherLine.TriggerID == 0) {
                        // The friend chain has no TriggerOrder or level check, and it passes an
                        // extra false to SendEvent.
                        PlayerDate.Instance.SendEvent(APPCPI_CMD.SC_STORYLINE_TRIGGER_TASK, otherLine.DramaId, false);
                        CloseThisUI (null);
			} else {
				otherLine = TableMgr.Instance.getStoryLineInfoByDramaID (otherLine.TriggerID);
				int index = otherLine.CharacterID % 200100 /100;
				Sprite newSprite = MyClass.dramaPrefab [index * 8 + (otherLine.FaceID - 1)].GetComponent<SpriteRenderer> ().sprite;
				if (otherLine.CharacterDir == 0) {
					if (mrightObj.activeSelf) {
						isMoving = true;
						mrightObj.SetActive (false);
						mright.transform.DOLocalMoveX (side [1], playTime);
						mleft.transform.DOLocalMoveX (leftRect [index * 8 + (otherLine.FaceID - 1)], playTime).OnComplete (delegate() {
							mleftObj.SetActive (true);
							isMoving = false;
						}).SetDelay (playDelay);
					} else {
						mleft.transform.localPosition = new Vector3 (leftRect [index * 8 + (otherLine.FaceID - 1)], mleft.transform.localPosition.y, mleft.transform.localPosition.z);
					}
					mleftObj.transform.localPosition = new Vector3 (mleftObj.transform.localPosition.x, leftTextRect [index * 8 + (otherLine.FaceID - 1)], mleftObj.transform.localPosition.z);
					mleft.sprite = newSprite;
					mleft.SetNativeSize ();
					mleft.enabled = true;
					mright.enabled = false;
					mleftText.text = TableMgr.GetLanguageValue(otherLine.Language);
					SetText (mleftObj, mleftText);
					if (otherLine.ImageDir == 1)
                    {
                        mleft.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                        mleft.transform.eulerAngles = Vector3.up * 180;
                    }
				} else {
					if(mleftObj.activeSelf)
                    {
                        isMoving = true;
						mleftObj.SetActive (false);
						mleft.transform.DOLocalMoveX (side [0], playTime); 
						mright.transform.DOLocalMoveX (-leftRect [index * 8 + (otherLine.FaceID - 1)], playTime).OnComplete (delegate() {
							mrightObj.SetActive (true);
							isMoving = false;
						}).SetDelay (playDelay);
                    }
                    else
                    {
                        mright.transform.localPosition = new Vector3(-leftRect[index * 8 + (otherLine.FaceID - 1)],mright.transform.localPosition.y,mright.transform.localPosition.z);
                    }
                    mrightObj.transform.localPosition = new Vector3(mleftObj.transform.localPosition.x,leftTextRect[index * 8 + (otherLine.FaceID - 1)],mleftObj.transform.localPosition.z);
					mleft.enabled = false;
                    mright.sprite = newSprite;
                    mright.SetNativeSize();
					mright.enabled = true;
					mrightText.text = TableMgr.GetLanguageValue(otherLine.Language);
					SetText(mrightObj,mrightText);
					if (otherLine.ImageDir == 1)
                    {
                            mright.transform.eulerAngles = Vector3.zero;
                    }
                    else
                    {
                            mright.transform.eulerAngles = Vector3.up * 180;
                    }
				}
			}
                break;
        }
	}
	
    /// <summary>
    /// Runs the tutorial check after the base hide, so a pending tutorial can show once the
    /// dialogue is gone.
    /// </summary>
    protected override void OnHide(object param1)
    {
        base.OnHide(param1);
        TutorialUICtrl.Instance.CheckToShowTutorial();
    }

    public void OnPublicClick(GameObject go)
    {

    }

    void OnPublicPress(GameObject go, bool state)
    {

    }

    /// <summary>
    /// Runs only while open and clears isOpen first, so repeated taps cannot start a second close.
    /// The UI is hidden only after the mask has faded to transparent.
    /// </summary>
    void CloseThisUI(GameObject go)
    {
		if (isOpen) {
			isOpen = false;
			mleft.transform.DOLocalMoveX (side [0], playTime);
			mright.transform.DOLocalMoveX (side [1], playTime);
			mrightObj.SetActive (false);
			mleftObj.SetActive (false);
			ShortcutExtensions46.DOColor (mMask.YKImage, new Color (0, 0, 0, 0f), 0.5f).OnComplete (delegate {
				mMask.gameObject.SetActive (false);
				UIMgr.Instance.HideUI (UIName);
			});
		}
    }
}
