/*
 * Shows one entry of a friends list and handles its buttons: Facebook login, share and friend-list
 * refresh on the first entry, and visit and add on the others. Assigning SelfStruct or calling
 * initFun fills the widgets from PlayerDate.Instance.FriendSystemInstance for the current index.
 * Visiting sends message 1027 and keeps the message id in visitList until the reply arrives, so
 * the same user is not requested twice at once. A successful reply fades the screen, switches to
 * the friend's island and loads its buildings. For the first entry of type 0, Update redraws every
 * frame so the share and refresh states stay current.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SimpleJson;

public class FriendItem : UIWrapContentItem
{
    public Image headImage;
    public Image fImage;
    public Image starImage;
    public Text levelText;
    public Text nameText;
    public Image needImage;
    public Image tradeImage;
    public GameObject connecAndVisitBtn;
    public GameObject addTenDiamondBtn;
    public Text connectAndVisitText;
    public Image Property;
    public Image PropertyImage;
    public Text PropertyText;
    public Image likeImage;

    /// <summary>
    /// The friend record currently drawn; RefreshContent, initFun and GetFriendInfo overwrite it,
    /// and visit, add and the badges read it.
    /// </summary>
    FriendStruct selfStruct;
    /// <summary>
    /// List kind: 0 is the list whose first entry gets the Facebook controls in Update and
    /// OpenOrCloseAnimation, and 2 hides entries that are already friends.
    /// </summary>
    public int type = 0;

    public GameObject shareBtn;
    public Text shareText;

    public GameObject shareAnimation;

    public GameObject refreshButton;
    public Text refreshText;
    /// <summary>
    /// Visit requests still waiting for a reply, keyed by the message id from NetMgr.Send with the
    /// target user id as value; entries are removed in RequestFriendGameDataCallBack.
    /// </summary>
    Dictionary<int, uint> visitList = new Dictionary<int, uint>();
    /// <summary>
    /// The visit button's sprite as first seen, kept so the first entry can put it back after other
    /// indexes set "Usual_button_03" on the same item.
    /// </summary>
    Sprite oriVisitSprite;
    public Image bgImage;
    public Sprite selfBgImage;
    public Sprite friendBgImage;

    /// <summary>
    /// Setting this redraws the item at once through RefreshContent, but RefreshContent then
    /// reloads selfStruct from the friend system whenever index is 0 or more, so the assigned value
    /// stays only while index is negative.
    /// </summary>
    public FriendStruct SelfStruct
    {
        get
        {
            return selfStruct;
        }
        set
        {
            selfStruct = value;
            RefreshContent();
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Starts the Facebook share only if the profile does not yet record one; otherwise it does
    /// nothing.
    /// </summary>
    public void ShareFun()
    {
        if (!PlayerProfile.LoadIsFaceBookShare())
        {
            // Raised before the SDK call here, as in the login and refresh handlers.
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;
            SdkToU3d.FacebookShare();
        }
    }

    /// <summary>
    /// Marks the friend system as refreshing before asking the SDK for the list of the saved
    /// Facebook id, so the next redraw greys out the refresh button and shows the countdown.
    /// </summary>
    public void RreshFacebookFriendListFun()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        NetMgr.Instance.DisablePauseTimeoutReconnect = true;
        PlayerDate.Instance.FriendSystemInstance.ChangeRefreshState();
        SdkToU3d.GetFaceBookFriendList(PlayerProfile.LoadFaceBookID());
    }

    /// <summary>
    /// Blocks AddFun while an add or remove request is in flight; RequestActFriend clears it on
    /// every reply.
    /// </summary>
    bool isAdding = false;

    /// <summary>
    /// Linear scan of the pending values, so it answers whether any waiting request targets newID
    /// no matter which message id it has.
    /// </summary>
    public bool isVisiting(uint newID)
    {
        foreach (KeyValuePair<int, uint> pair in visitList)
        {
            if (pair.Value == newID)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 按钮事件拜访
    /// </summary>
    public void ConnectAndVisitFun()
    {

        // The first entry is the login slot when Facebook is not connected, so its button starts
        // the login instead of a visit.
        if (index == 0)
        {
            SoundMgr.Instance.PlayOneShot("UI_tap");
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;
            SdkToU3d.FacebookLogin();

        }
        else
        {
            VistiFun();
        }

    }

    /// <summary>
    /// Requests the friend's island data; the reply is handled in RequestFriendGameDataCallBack.
    /// </summary>
    public void VistiFun()
    {
        SoundMgr.Instance.PlaySound("UI_tap");
        // 发送向服务器请求好友信息
        APFriendIsLandModel.Instance.needInFriendId = selfStruct.onlyID;

        PRITANIA.Friend_request_info mMsgData = new PRITANIA.Friend_request_info();
        mMsgData.type = PRITANIA.FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_GET_DATA;
        mMsgData.user_id = System.Convert.ToUInt32(selfStruct.onlyID);
        mMsgData.flow = System.Convert.ToUInt32(selfStruct.onlyID);

        // Drops the tap if a request for this user is still pending, e.g. a double tap sends
        // message 1027 once.
        if (isVisiting(mMsgData.user_id))
        {
            return;
        }

        int msgID = NetMgr.Instance.Send(1027, mMsgData, RequestFriendGameDataCallBack);

        // Dictionary.Add throws if the same message id is already a key.
        visitList.Add(msgID, mMsgData.user_id);
    }

    /// <summary>
    /// Sends a friend add or remove request based on isFriend, for the record at index and type.
    /// </summary>
    public void AddFun()
    {
        // A second tap is ignored until RequestActFriend runs.
        if (isAdding)
        {
            return;
        }

        SoundMgr.Instance.PlaySound("UI_tap");

        if (PlayerDate.Instance.FriendSystemInstance.friendIsFull())
        {
            isAdding = true;
            // The flag is set before the send so the guard above already holds while the request
            // is open.
            NetMgr.Client_Request_Act_Friend(!isFriend, PlayerDate.Instance.FriendSystemInstance.GetFriendInfo(index, type).onlyID, RequestActFriend);
        }
        else
        {
            UIEventManger.Instance.SendEvent(UIEventType.NoticeMsg, TableMgr.GetLanguageValue(610), connecAndVisitBtn.transform.position);
        }
    }

    /// <summary>
    /// On success this entry counts as a friend, is copied into the friend system, adds one to the
    /// social achievement and hides itself from the list.
    /// </summary>
    public void RequestActFriend(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            isFriend = true;
            PlayerDate.Instance.FriendSystemInstance.AddOneFriend(selfStruct);

            //成就 - 社交达人，结交家庭岛好友 - 人数 - 加1
            TownHallModel.AddAchievement(AchievementType.Socialtalent, 1);

            if (PanelFriendMainUICtrl.instance != null)
                PanelFriendMainUICtrl.instance.ChangeAddButtonImage();
            gameObject.SetActive(false);
            PanelFriendUICtrl.Instance.ShowRecommandText();
        }
        // Cleared on failure too, so the player can try again.
        isAdding = false;
    }

    /// <summary>
    /// Reply to a visit request: obj is cast to RALREREL.Friend_data, and nothing changes on screen
    /// unless CacheFriendData accepts it.
    /// </summary>
    public void RequestFriendGameDataCallBack(int msgID, object obj, bool isSucceed)
    {
        if (isSucceed)
        {
            RALREREL.Friend_data friendData = (RALREREL.Friend_data)obj;
            if (PlayerDate.Instance.mFriendIsLandModel.CacheFriendData(friendData))
            {
                // Scene changes run inside the fade callback, after the screen has faded out.
                GameSystem.ScreenFadeOut(() =>
                {
                    PlayerDate.Instance.mFriendIsLandModel.EnterFriendIsLand((int)friendData.user_id);

                    // Coming from the player's own island: go back to the home page, switch to
                    // friend mode, rebuild the main UI, move the tutorial on if needed and open
                    // the friend panel.
                    if ((int)GameData.curPlayerModel == (int)PlayerModel.MainPlayer)
                    {
                        UIMgr.Instance.PopToHomePage();
                        GameData.curPlayerModel = PlayerModel.FirendModel;
                        PanelMainUICtrl.instance.InitMainUI();
                        // Advances the VisitNPCIsland tutorial to the NPC talk step only while it
                        // is unlocked and not yet past the friend button click.
                        if ((TutorialModel.IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland))
                            && (TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland)
                                <= (int)TutorialModel.Index_ClickFriendButton))
                        {
                            TutorialModel.SetStep(TutorialModel.Index_NPCTalk2, TutorialSection.VisitNPCIsland);
                        }
                        UIMgr.Instance.ShowUI("PanelFriendMainUI", typeof(PanelFriendMainUICtrl));
                        // Moves the player's own building root down to y = -100 instead of
                        // destroying it.
                        MapBase.mGameBuilding.position = new Vector3(0f, -100f, 0f);
                        PlayerDate.Instance.FarmingBuildingMode.HideBuildingTip();
                    }
                    else
                    {
                        // Already on a friend's island: return to the friend view page and clear
                        // the old friend's buildings before the new ones load.
                        UIMgr.Instance.PopToViweFriendPage();

                        TerrMap.Instance.RecycleAllFriendBuildings();
                        PanelFriendMainUICtrl.instance.RefreshUI();
                    }

                    // Runs in both branches, after the mode switch or the recycling above.
                    PlayerDate.Instance.mFriendIsLandModel.LoadFriendBuilding();
                });
            }
        }
        // Runs on success and on failure, so the user can be visited again even if the reply was
        // rejected.
        visitList.Remove(msgID);
    }

    /// <summary>
    /// Fills the item for entry i of list type; the whole body runs only when fImage is not
    /// assigned.
    /// </summary>
    public void initFun(int i)
    {
        index = i;

        if (fImage == null)
        {
            selfStruct = PlayerDate.Instance.FriendSystemInstance.GetFriendInfo(index, type);

            isFriend = PlayerDate.Instance.FriendSystemInstance.JudgeIsMyFriend(selfStruct.onlyID);
            // In list type 2 an entry for someone already a friend is hidden, though it is still
            // filled below.
            if (type == 2 && isFriend)
            {
                gameObject.SetActive(false);
            }
            IconLoadCache.LoadHeadImage(selfStruct.iconIndex, selfStruct.heaeUrl, headImage, "picture_default");
            levelText.text = selfStruct.level.ToString();

            nameText.text = selfStruct.nameFriend;
            headImage.enabled = true;
            headImage.gameObject.SetActive(true);
            starImage.enabled = true;
            levelText.enabled = true;
            nameText.enabled = true;

            // Badge layout from the two state values. Sum 2 (help 1 and trade 1): both icons, at x
            // = -37 and x = 37, name raised to y = -10.
            if (selfStruct.needHelpState + selfStruct.tradeState == 2)
            {
                needImage.enabled = true;
                tradeImage.enabled = true;
                nameText.transform.localPosition = Vector3.up * -10f;
                needImage.transform.localPosition = new Vector3(-37f, -38, 0f);
                tradeImage.transform.localPosition = new Vector3(37f, -38f, 0f);
                // With no help left today the help icon is hidden and the trade icon moves to x =
                // 0.
                if (PlayerDate.Instance.FriendSystemInstance.ReturnTodayIsHaveHelpCount(selfStruct.onlyID) == false)
                {
                    needImage.enabled = false;
                    tradeImage.transform.localPosition = new Vector3(0f, -38f, 0f);
                }

            }
            else if (selfStruct.needHelpState + selfStruct.tradeState == 0)
            {
                needImage.enabled = false;
                tradeImage.enabled = false;
                // Sum 0: no badges, and the name drops to y = -30 to fill the space.
                nameText.transform.localPosition = -30 * Vector3.up;
            }
            else
            {
                // Any other sum: name at y = -10 and whichever state is 1 gets a single centred
                // icon at x = 0.
                nameText.transform.localPosition = Vector3.up * -10f;
                if (selfStruct.needHelpState == 1)
                {
                    needImage.enabled = true;
                    tradeImage.enabled = false;
                    needImage.transform.localPosition = new Vector3(0f, -38, 0f);
                    if (PlayerDate.Instance.FriendSystemInstance.ReturnTodayIsHaveHelpCount(selfStruct.onlyID) == false)
                    {
                        needImage.enabled = false;
                    }
                }
                else if (selfStruct.tradeState == 1)
                {
                    needImage.enabled = false;
                    tradeImage.enabled = true;
                    tradeImage.transform.localPosition = new Vector3(0f, -38f, 0f);
                }
            }
            connecAndVisitBtn.SetActive(true);

            // Type 2 gets button text 607 and every other type gets 527.
            if (type == 2)
            {
                connectAndVisitText.text = TableMgr.GetLanguageValue(607);
            }
            else
            {
                connectAndVisitText.text = TableMgr.GetLanguageValue(527);
            }
            PropertyText.text = selfStruct.properity.ToString();
            Property.enabled = true;
            PropertyImage.enabled = true;
            PropertyText.enabled = true;

            // likeImage is optional, so it is null-checked before use.
            if (likeImage != null)
                likeImage.gameObject.SetActive(selfStruct.liked);
        }

    }

    /// <summary>
    /// The share animation can play only on the first entry of type 0 while no share is recorded;
    /// every other case turns it off.
    /// </summary>
    public void OpenOrCloseAnimation(bool isOpen)
    {
        if (type == 0 && index == 0)
        {
            if (PlayerProfile.LoadIsFaceBookShare() == false)
            {
                if (shareAnimation != null)
                {
                    shareAnimation.SetActive(isOpen);
                }
            }
            else
            {
                if (shareAnimation != null)
                {
                    shareAnimation.SetActive(false);
                }
            }
        }
        else
        {
            if (shareAnimation != null)
            {
                shareAnimation.SetActive(false);
            }
        }
    }

    bool isFriend = false;
    /// <summary>
    /// Redraws the item for its index. Index 0 is the player's own slot, or the login slot if
    /// Facebook is not connected. Every other index draws a friend the same way initFun does.
    /// </summary>
    public void RefreshContent()
    {
        // Cached once, the first time the item is drawn.
        if (oriVisitSprite == null)
        {
            oriVisitSprite = connecAndVisitBtn.GetComponent<Image>().sprite;
        }
        // Reads with type 0 whatever this item's type is.
        if (index >= 0)
        {
            selfStruct = PlayerDate.Instance.FriendSystemInstance.GetFriendInfo(index, 0);
            if (likeImage != null)
                likeImage.gameObject.SetActive(false);
        }
        if (index == 0)
        {
            if (PlayerDate.Instance.FriendSystemInstance.isFacebookLogin)
            {
                levelText.text = selfStruct.level.ToString();

                nameText.text = selfStruct.nameFriend;

                starImage.enabled = true;
                levelText.enabled = true;
                nameText.enabled = true;
                headImage.enabled = true;
                headImage.gameObject.SetActive(true);
                fImage.gameObject.SetActive(false);
                connecAndVisitBtn.SetActive(false);
                if (addTenDiamondBtn != null)
                {
                    addTenDiamondBtn.SetActive(false);
                }
                // The share button is always shown; after a share it is greyed with
                // mPutGreyMaterial and disabled instead of hidden.
                if (PlayerProfile.LoadIsFaceBookShare() == false)
                {
                    shareBtn.SetActive(true);
                    shareText.text = TableMgr.GetLanguageValue(618);
                    shareBtn.GetComponent<Image>().material = null;
                    shareBtn.GetComponent<Button>().interactable = true;
                    if (shareAnimation != null)
                    {
                        shareAnimation.SetActive(true);
                    }
                }
                else
                {
                    shareBtn.SetActive(true);
                    shareBtn.GetComponent<Image>().material = GameData.mPutGreyMaterial;
                    shareBtn.GetComponent<Button>().interactable = false;
                    shareText.text = TableMgr.GetLanguageValue(618);
                    if (shareAnimation != null)
                    {
                        shareAnimation.SetActive(false);
                    }
                }
                refreshButton.SetActive(true);
                // While refreshing, the label shows text 650 with the remaining time from
                // GetRemainTime in brackets, e.g. "text650(remaining)"; Update redraws it every
                // frame.
                if (PlayerDate.Instance.FriendSystemInstance.isRefreshing == true)
                {

                    refreshButton.GetComponent<Image>().material = GameData.mPutGreyMaterial;
                    refreshButton.GetComponent<Button>().interactable = false;
                    refreshText.text = TableMgr.GetLanguageValue(650) + "(" + PlayerDate.Instance.FriendSystemInstance.GetRemainTime() + ")";
                }
                else
                {
                    refreshButton.GetComponent<Image>().material = null;
                    refreshButton.GetComponent<Button>().interactable = true;
                    refreshText.text = TableMgr.GetLanguageValue(650);
                }

                IconLoadCache.LoadHeadImage(selfStruct.iconIndex, selfStruct.heaeUrl, headImage, "picture_default");
            }
            else
            {
                // Not connected: the player's details are hidden and the visit button shows text
                // 562 as a login prompt with the fImage picture; share and refresh are hidden.
                starImage.enabled = false;
                levelText.enabled = false;
                nameText.enabled = false;
                headImage.enabled = false;
                headImage.gameObject.SetActive(false);
                fImage.gameObject.SetActive(true);
                connecAndVisitBtn.SetActive(true);
                if (addTenDiamondBtn != null)
                {
                    addTenDiamondBtn.SetActive(true);
                }
                connectAndVisitText.text = TableMgr.GetLanguageValue(562);
                shareBtn.SetActive(false);
                refreshButton.SetActive(false);
            }
            // Puts back the cached sprite, since other indexes replace it.
            connecAndVisitBtn.GetComponent<Image>().sprite = oriVisitSprite;
            needImage.enabled = false;
            tradeImage.enabled = false;
            Property.gameObject.SetActive(false);
            if (selfBgImage != null)
            {
                bgImage.sprite = selfBgImage;
            }
            if (likeImage != null)
                likeImage.gameObject.SetActive(false);
        }
        else
        {
            // Hides the entry in list type 2 when this user is already a friend.
            isFriend = PlayerDate.Instance.FriendSystemInstance.JudgeIsMyFriend(selfStruct.onlyID);
            if (type == 2 && isFriend)
            {
                gameObject.SetActive(false);
            }
            IconLoadCache.LoadHeadImage(selfStruct.iconIndex, selfStruct.heaeUrl, headImage, "picture_default");
            levelText.text = selfStruct.level.ToString();

            nameText.text = selfStruct.nameFriend;

            starImage.enabled = true;
            levelText.enabled = true;
            nameText.enabled = true;
            // Same badge layout as initFun.
            if (selfStruct.needHelpState + selfStruct.tradeState == 2)
            {
                needImage.enabled = true;
                tradeImage.enabled = true;

                nameText.transform.localPosition = Vector3.up * -10f;
                needImage.transform.localPosition = new Vector3(-37f, -38, 0f);
                tradeImage.transform.localPosition = new Vector3(37f, -38f, 0f);
                if (PlayerDate.Instance.FriendSystemInstance.ReturnTodayIsHaveHelpCount(selfStruct.onlyID) == false)
                {
                    needImage.enabled = false;
                    tradeImage.transform.localPosition = new Vector3(0f, -38f, 0f);
                }
            }
            else if (selfStruct.needHelpState + selfStruct.tradeState == 0)
            {
                needImage.enabled = false;
                tradeImage.enabled = false;
                nameText.transform.localPosition = -30 * Vector3.up;
            }
            else
            {
                nameText.transform.localPosition = Vector3.up * -10f;
                if (selfStruct.needHelpState == 1)
                {
                    needImage.enabled = true;
                    tradeImage.enabled = false;
                    needImage.transform.localPosition = new Vector3(0f, -38, 0f);
                    if (PlayerDate.Instance.FriendSystemInstance.ReturnTodayIsHaveHelpCount(selfStruct.onlyID) == false)
                    {
                        needImage.enabled = false;
                    }
                }
                else if (selfStruct.tradeState == 1)
                {
                    needImage.enabled = false;
                    tradeImage.enabled = true;
                    tradeImage.transform.localPosition = new Vector3(0f, -38f, 0f);
                }
            }

            // Friend entries use the "Usual_button_03" sprite; index 0 puts back the cached one.
            connecAndVisitBtn.GetComponent<Image>().sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03");
            connecAndVisitBtn.SetActive(true);
            connectAndVisitText.text = TableMgr.GetLanguageValue(527);
            PropertyText.text = selfStruct.properity.ToString();
            Property.enabled = true;
            PropertyImage.enabled = true;
            PropertyText.enabled = true;

            levelText.enabled = true;
            PropertyText.text = selfStruct.properity.ToString();
            Property.gameObject.SetActive(true);
            headImage.enabled = true;
            headImage.gameObject.SetActive(true);
            connecAndVisitBtn.GetComponent<Image>().sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03");
            shareBtn.SetActive(false);
            refreshButton.SetActive(false);
            fImage.gameObject.SetActive(false);
            if (addTenDiamondBtn != null)
            {
                addTenDiamondBtn.SetActive(false);
            }
            if (shareAnimation != null)
            {
                shareAnimation.SetActive(false);
            }
            // Each background sprite is optional; if one is not assigned, bgImage keeps the sprite
            // it had.
            if (friendBgImage != null)
            {
                bgImage.sprite = friendBgImage;

            }
            if (likeImage != null)
                likeImage.gameObject.SetActive(selfStruct.liked);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Only the first entry of type 0 redraws every frame, which keeps the share state and the
        // refresh countdown up to date.
        if (type == 0 && index == 0)
        {
            RefreshContent();
        }

    }
}
