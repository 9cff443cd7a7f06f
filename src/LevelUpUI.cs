/*
 * Shows the level-up panel. RefreshUI reads three int arrays from its list: the first two hold
 * reward id/amount pairs and the third holds unlock ids. It fills or creates one grid cell per
 * entry under objFather, starts fly animations for the rewards and scales the panel in. isOpen
 * becomes true only when that appear tween completes, and CloseThisUI acts only while it is true,
 * so a close tap during the intro does nothing. The close tween asks UIMgr to hide the UI, and
 * OnHide clears isOpen and runs the tutorial and prompt checks.
 */
#define GP_EDIT_V1

using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelUpUI : UGUIUIBase
{
	public const int CURRENCY_REWARD_INDEX = 0;
	public const int ITEM_REWARD_INDEX = 1;
	public const int UNLOCK_LIST_INDEX = 2;
	public Button closeButton;
	public Image maskPanel;
	public Text infoText;
	public Text levelText;
	public Text titleText;
	public UIAppearAnimation uiAnimation;
    public ParticleSystem myParticle;
    public GameObject backGround;

    public GameObject objFather;
    public GameObject mPrefab;

    /// <summary>
    /// Set true only in the appear tween's OnComplete and cleared by CloseThisUI and OnHide, so the
    /// close animation cannot start twice or before the panel has finished appearing.
    /// </summary>
    private bool isOpen = false;

    /// <summary>
    /// Parallel per-cell lists: entry i holds children 0, 1 and 2 of the i-th cell created from
    /// mPrefab, and all three are appended together so they keep the same length.
    /// </summary>
    private List<Image> showImages = new List<Image>();
    private List<Text> newText = new List<Text>();
    private List<Text> rewardNameText = new List<Text>();

    /// <summary>
    /// Stays empty; FindNames returns this list.
    /// </summary>
    private List<string> mFindNames = new List<string>(0);
	protected override List<string> FindNames	
	{ 
		get	
		{
			return mFindNames;
		}	
	}
	#region implemented abstract members of UGUIUIBase
	
	protected override void OnCreate ()
	{
		closeButton.onClick.AddListener(CloseThisUI);
        // Fills the texts from the player's current level; RefreshUI later overwrites infoText and
        // levelText with the level it is given.
        SetContentText();
	}
	protected override void OnShow (object param1)
	{
	}
	
	protected override void OnHide (object param1)
	{
        // Resets the guard so the next showing stays unclosable until its own appear tween
        // completes.
        isOpen = false;
        TutorialModel.CheckToShowRateGame();
        TutorialModel.CheckToShowSavePlayerAccountPanel();
        if(!UIMgr.Instance.GetCurrentOpenedUIName().Equals("PrimaryOrderUI"))
        {
            PlayerDate.Instance.SendEvent(64);
        }
        if(TutorialModel.CurrentIndex == TutorialModel.Index_WaitForLevelUpInFarm || TutorialModel.CurrentIndex == TutorialModel.Index_WaitForLevelUpInFactory)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        if(UIMgr.Instance.GetCurrentOpenedUI().UIName == "PanelInfoFloatUICtrl")
        {
            if(TutorialModel.CurrentIndex != TutorialModel.Index_CheckField && TutorialModel.CurrentIndex != TutorialModel.Index_IntroPrimaryOrder1)
            {
                TutorialUICtrl.Instance.CheckToShowTutorial();
            }
        }

        if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ConfirmBuildWildFlowers)
        {
            TutorialModel.SetStep(TutorialModel.Index_OpenBuildingShopForDecoration, TutorialSection.ExtendPlantField);
        }
	}
	#endregion
	
	void CloseThisUI()
	{
        if (isOpen)
        {
            isOpen = false;
            SoundMgr.Instance.PlayOneShot("UI_close");
            // Plays the shrink animation. On each update the mask alpha follows the background's x
            // scale, capped at 171/255. For example, a scale of 0.4 gives alpha 0.4, and a scale
            // of 1 is capped at about 0.67, so the dimming fades as the panel shrinks.
            uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null,0,true).OnUpdate(() =>
                {
                    maskPanel.color = new Color(0, 0, 0, Mathf.Clamp(backGround.transform.localScale.x, 0, 171.0f / 255.0f));
                }).OnComplete(() =>
                    {
                        // Hiding waits for the tween to finish so the shrink can be seen.
                        UIMgr.Instance.HideUI(UIName);
                    });
        }
	}
	//incases of player not login from start points, they need to go too SettingUpPage like Language for change,the UI need refresh.
	public void SetContentText()
	{
        infoText.text = string.Format(TableMgr.GetLanguageValue(304), GamePlayerModel.UserData.Level);
        levelText.text = GamePlayerModel.UserData.Level + "";
        titleText.text = TableMgr.GetLanguageValue(291);
	}
	/// <summary>
	/// rewardList must hold at least three arrays. Arrays 0 and 1 are flat id,amount pairs, array 1
	/// is read only if it holds at least one pair, and array 2 is plain unlock ids. Example: get0
	/// {150016,50}, an empty get1 and two unlock ids give n1 {150016}, n2 {50} and three cells.
	/// </summary>
	public void RefreshUI(List<int[]> rewardList, int level)
	{
        SoundMgr.Instance.PlaySound("levelUp");
        infoText.text = string.Format(TableMgr.GetLanguageValue(304), level);
        levelText.text = level + "";
        List<int> n1 = new List<int>();
        List<int> n2 = new List<int>();
        int[] get0 = rewardList[0];
        int[] get1 = rewardList[1];
        // get0 must hold whole pairs, because an odd length makes i + 1 read past the end.
        for (int i = 0; i < get0.Length; i += 2)
        {
            n1.Add(get0[i]);
            n2.Add(get0[i + 1]);
        }
        if (get1.Length >= 2)
        {
            for (int i = 0; i < get1.Length; i += 2)
            {
                n1.Add(get1[i]);
                n2.Add(get1[i + 1]);
            }
        }
        // unlock first holds one amount per reward pair (from n2), then the unlock ids. Only the
        // part after n1.Count is read as ids below; reward cells use n1 and n2 directly.
        int[] unlock = new int[n1.Count + rewardList[2].Length];
        for (int i = 0; i < unlock.Length; i++)
        {
            if (i < n1.Count)
            {
                unlock[i] = n2[i];
            }
            else
            {
                unlock[i] = rewardList[2][i-n1.Count];
            }
        }
        // Up to four entries get tall 140x280 cells; five or more get square 140x140 cells.
        if (unlock.Length <= 4)
        {
            objFather.GetComponent<GridLayoutGroup>().cellSize = new Vector2(140, 280);
        }
        else
        {
            objFather.GetComponent<GridLayoutGroup>().cellSize = new Vector2(140, 140);
        }
        // Surplus cells are hidden. Cells that already exist below unlock.Length are not
        // re-activated here, but when the reward and unlock slots are filled later.
        if (objFather.transform.childCount >= unlock.Length)
        {
            for (int i = 0; i < objFather.transform.childCount; i++)
            {
                if (i >= unlock.Length)
                    objFather.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            // New cells are appended after the existing children, so list index i lines up with
            // child index i as long as every child was created here.
            int start = objFather.transform.childCount;
            for (int i = start; i < unlock.Length; i++)
            {
                GameObject obj = GameObject.Instantiate(mPrefab);
                obj.transform.SetParent(objFather.transform, false);
                obj.transform.localScale = Vector3.one;
                showImages.Add(obj.transform.GetChild(0).GetComponent<Image>());
                newText.Add(obj.transform.GetChild(1).GetComponent<Text>());
                rewardNameText.Add(obj.transform.GetChild(2).GetComponent<Text>());
            }
        }
        objFather.transform.localPosition = new Vector3(objFather.transform.localPosition.x, 0, objFather.transform.localPosition.z);
        for(int i = 0; i<n1.Count; i++)
        {
            // Ids 150016 and 150017 take fixed sprites from the GUI atlas. Any other id is looked
            // up by its number in the product icon atlas.
            if(n1[i] == 150016)
            {
                showImages[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_coin _icon_71_75");
            }
            else if(n1[i] == 150017)
            {
                showImages[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_diamond_icon_83_75");
            }
            else
            {
                showImages[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(n1[i] + "");
            }
            showImages[i].SetNativeSize();
            newText[i].enabled = false;
            // Reward cells show the amount as their caption and hide the newText label.
            rewardNameText[i].text = n2[i] + "";
            showImages[i].transform.localScale = Vector3.one * 0.9f;
            objFather.transform.GetChild(i).gameObject.SetActive(true);
        }

        float x = 0;
        Sprite s = null;
        int buildingNameIndex = 0;
        int temStart = n1.Count;

        // Each unlock id is first tried as a product icon. If no sprite is found, it is treated as
        // a building: its name comes from the building table and its image is resized to fit 140
        // on its longer side.
        for (int i = temStart; i < unlock.Length; i++)
        {
            s = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(unlock[i] + "");
            if (s != null)
            {
                showImages[i].sprite = s;
                showImages[i].SetNativeSize();
                showImages[i].transform.localScale = Vector3.one * 0.9f;
                buildingNameIndex = TableMgr.Instance.GetProductinInfoById(unlock[i]).productName;
            }
            else
            {
                showImages[i].sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName(unlock[i].ToString());
                showImages[i].SetNativeSize();
                showImages[i].transform.localScale = Vector3.one;
                buildingNameIndex = TableMgr.Instance.GetBuildingInfoByBuildingId(unlock[i]).buildingName;
                // Example: a native size of 280x200 becomes 140x100, and 100x200 becomes 70x140.
                if (showImages[i].rectTransform.sizeDelta.x > showImages[i].rectTransform.sizeDelta.y)
                {
                    x = showImages[i].rectTransform.sizeDelta.x;
                    showImages[i].rectTransform.sizeDelta = new Vector2(140, showImages[i].rectTransform.sizeDelta.y * 140 / x);
                }
                else
                {
                    x = showImages[i].rectTransform.sizeDelta.y;
                    showImages[i].rectTransform.sizeDelta = new Vector2(showImages[i].rectTransform.sizeDelta.x * 140 / x, 140);
                }
            }
            // Unlock cells show the newText label, which reward cells hide.
            newText[i].enabled = true;
            rewardNameText[i].text = TableMgr.GetLanguageValue(buildingNameIndex);
            objFather.transform.GetChild(i).gameObject.SetActive(true);
        }
        //出现动画
        if (n1.Count > 0)
        {
            // t advances in step with i, so each reward flies from its own cell's icon position.
            // Ids 150016 and 150017 go through FlyAnimation, and every other id goes through
            // WarehouseModel.
            int t = 0;
            for (int i = 0; i < n1.Count; i++)
            {
                if (n1[i] == 150016)
                {
                    FlyAnimation("150016", n2[i], showImages[t].transform.position);
                    t++;
                }
                else if (n1[i] == 150017)
                {
                    FlyAnimation("150017", n2[i], showImages[t].transform.position);
                    t++;
                }
                else
                {
                    WarehouseModel.AddItemWithFlyAnimation(n1[i], n2[i], showImages[t].transform.position, Vector2.zero);
                    t++;
                }
            }
        }
        // Scales the panel in with the same mask-alpha rule as closing. Only on completion does
        // the panel become closable and the particle effect start.
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null,0,true).OnUpdate(() =>
            {
                maskPanel.color = new Color(0, 0, 0, Mathf.Clamp(backGround.transform.localScale.x, 0, 171.0f / 255.0f));
            }).OnComplete(() =>
            {
                isOpen = true;
                myParticle.Play();
            });
	}

    /// <summary>
    /// Packs the id string, amount and start position into a player-type TipFlyMessage and
    /// broadcasts it as UI event 126.
    /// </summary>
    public void FlyAnimation(string type,int count,Vector3 startPos)
    {
        TipFlyMessage mess;
        mess = new TipFlyMessage();
        mess.name = type;
        mess.flyType = TipFlyMessage.FlyType.Player;
        mess.mount = count;
        mess.startPosition = startPos;
        UIEventManger.Instance.SendEvent(126,mess);
    }
}
