/*
 * Drives the panel shown while visiting another player's island: it shows that player's level,
 * name, prosperity, like count and avatar, plus the visitor's remaining daily help count.
 * RefreshUI, called from OnShow, reads the active friend id and user info from APFriendIsLandModel
 * and copies them into currentFriendInfo, which later add, remove and like requests carry. Network
 * requests stay in requestActFriend under their message id until their callback runs. The
 * FriendSystemInstance.isChangeFriend flag blocks a second add or remove while one is pending.
 * Static model events, subscribed in OnCreate, keep the help counter and find button current.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using UnityEngine.UI;

public class PanelFriendMainUICtrl : UGUIUIBase, IEventListener
{
	/// <summary>
	/// Index of the recommended-friends list, passed to ReturnFriendListCount when deciding on the
	/// red point.
	/// </summary>
	public const int RECOMMAND_LIST_PANEL_INDEX = 2;

	/// <summary>
	/// Set in OnCreate to the most recently created panel.
	/// </summary>
	public static PanelFriendMainUICtrl instance;

	public GameObject friendRedPoint;

	/// <summary>
	/// Press and hold shows the help-count dialog; releasing or leaving hides it again.
	/// </summary>
	public FindComponent HelpCountBtn;

	public Text HelpCountText;

	/// <summary>
	/// Moves to the next grid that needs help; hidden once no help remains today.
	/// </summary>
	public FindComponent FindNextHelpBtn;

	public GameObject DialogPanel;

	public Text DialogText;

	public UIAppearAnimation SelfAnimation;

	private Image mheadImage;

	private Sprite loadImage;

	private Text mlevel;

	private Text mnameText;

	private Text mproperityCount;

	private Image maddImage;

	private GameObject maddBtn;

	private Transform iconSpriteTransform;

	/// <summary>
	/// Data about the visited player, rebuilt in RefreshUI. A copy is stored with each request so
	/// its callback sees the data as it was when sent.
	/// </summary>
	private FriendStruct currentFriendInfo;

	/// <summary>
	/// Pending requests keyed by the message id NetMgr returns. It holds both add/remove and like
	/// requests, and each callback removes its own entry.
	/// </summary>
	private Dictionary<int, FriendStruct> requestActFriend;

	/// <summary>
	/// Friend ids with a like request in flight, so repeated taps do not send duplicates.
	/// </summary>
	private Dictionary<int, bool> requestLikeFriend;

	/// <summary>
	/// Whether the visited player is already a friend; flipped when an add or remove request
	/// succeeds.
	/// </summary>
	private bool isFriend;

	private int FriendId;

	/// <summary>
	/// Panel animator, driven by the "up" and "down" triggers.
	/// </summary>
	private Animator UIaa;

	/// <summary>
	/// Gates the looping rotation of the back icon; cleared on show and on leaving the island.
	/// </summary>
	private bool isPlay;

	public RectTransform outline;

	public Button likeButton;

	public Image buttonAnim;

	public Image handImage;

	public Text likeText;

	public Sprite canLikeImage;

	public Sprite cantLikeImage;

	public Sprite canLikeHandImage;

	public Sprite cantLikeHandImage;

	/// <summary>
	/// Child names matched in OnUGUIComponentInit. Each branch checks a fixed index, so inserting
	/// or reordering names changes which child gets which role.
	/// </summary>
	public List<string> mFindNames;

	private static DG.Tweening.TweenCallback sv;

	/// <summary>
	/// Entries 4, 5 and 7 of the name list get click handlers; the rest are cached as image, text
	/// or transform references.
	/// </summary>
	public PanelFriendMainUICtrl()
	{
		requestActFriend = new Dictionary<int, FriendStruct>();
		requestLikeFriend = new Dictionary<int, bool>();

		List<string> list = new List<string>();
		list.Add("headImage");
		list.Add("level");
		list.Add("nameText");
		list.Add("properityCount");
		list.Add("FriendsButton");
		list.Add("addButton");
		list.Add("addImage");
		list.Add("BackButton");
		list.Add("BackImage");
		mFindNames = list;
	}

	void Awake()
	{
		GameData.AdjustUILayoutOnIPhoneX(outline, false);
	}

	/// <summary>
	/// Called once per found child. It compares the child's name with mFindNames and caches the
	/// component or wires a handler. The animator is fetched on every call, so it is set as soon as
	/// any child is found.
	/// </summary>
	protected override void OnUGUIComponentInit(FindComponent com)
	{
		UIaa = base.GetComponent<Animator>();
		if (com.CacheGameobject.name == mFindNames[0])
		{
			mheadImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[1])
		{
			mlevel = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[2])
		{
			mnameText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[3])
		{
			mproperityCount = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[4])
		{
			com.GetListener().onClick = new EventTriggerListener.VoidDelegate(OnFriendsButtonClick);
		}
		else if (com.CacheGameobject.name == mFindNames[5])
		{
			com.GetListener().onClick = new EventTriggerListener.VoidDelegate(OnaddButtonClick);
			maddBtn = com.gameObject;
		}
		else if (com.CacheGameobject.name == mFindNames[6])
		{
			maddImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[7])
		{
			com.GetListener().onClick = new EventTriggerListener.VoidDelegate(OnBackButtonClick);
		}
		else if (com.CacheGameobject.name == mFindNames[8])
		{
			iconSpriteTransform = com.transform;
		}
	}

	protected override List<string> FindNames
	{
		get { return mFindNames; }
	}

	protected override void OnCreate()
	{
		// Registers for back-to-home and add-friend-complete, both handled in HandleEvent;
		// OnDestroy undoes both registrations.
		UIEventManger.Instance.AttachEventNode(this);
		AttachEventListener(new ushort[] { (ushort)EventDefine.eFriend_BackToHome, (ushort)EventDefine.eFriend_AddFriendComplete }, this);
		instance = this;
		if (TutorialUICtrl.Instance != null)
		{
			// Removing before adding leaves a single subscription if OnCreate runs again against
			// the same tutorial instance.
			TutorialUICtrl.Instance.Even_PlayBackButtonAnimation -= new Action(PlayBackButtonAnimation);
			TutorialUICtrl.Instance.Even_PlayBackButtonAnimation += new Action(PlayBackButtonAnimation);
		}

		// Hold-to-show: down opens the dialog, and up or exit close it.
		HelpCountBtn.GetListener().onDown = new EventTriggerListener.VoidDelegate(OnPinterDown);
		HelpCountBtn.GetListener().onUp = new EventTriggerListener.VoidDelegate(OnPinterUp);
		HelpCountBtn.GetListener().onExit = new EventTriggerListener.VoidDelegate(OnPinterExit);
		FindNextHelpBtn.GetListener().onClick = new EventTriggerListener.VoidDelegate(FindNextHelpStuffFunction);
		// These are static events, so the handlers are removed again in OnDestroy.
		APFriendIsLandModel.Event_HelpCountMinus -= new Action<int>(EventHelpCountChange);
		APFriendIsLandModel.Event_HelpCountMinus += new Action<int>(EventHelpCountChange);
		APFriendIsLandModel.Event_ShowFindButton -= new Action(EventShowFindButton);
		APFriendIsLandModel.Event_ShowFindButton += new Action(EventShowFindButton);
		likeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnLikeButtonClick));
	}

	protected override void OnShow(object param1)
	{
		GameData.GameState = GameState.HomePage;

		Input.multiTouchEnabled = true;

		// Stops any rotation loop left from an earlier visit before redrawing.
		isPlay = false;
		RefreshUI();
		TutorialUICtrl.Instance.HideAllActiveIndicator();
	}

	protected override void OnHide(object param1)
	{
	}

	protected override void OnDestroy()
	{
		DetachEventListener(new ushort[] { (ushort)EventDefine.eFriend_BackToHome, (ushort)EventDefine.eFriend_AddFriendComplete }, this);
		APFriendIsLandModel.Event_HelpCountMinus -= new Action<int>(EventHelpCountChange);
		APFriendIsLandModel.Event_ShowFindButton -= new Action(EventShowFindButton);
		if (UIEventManger.Instance)
		{
			UIEventManger.Instance.DetachEventNode(this);
		}
	}

	/// <summary>
	/// Redraws everything for the currently active friend. The model's current friend data must
	/// already be loaded, since every value comes from CurrentFriendUser_Info and
	/// CurCachedFriendData.
	/// </summary>
	public void RefreshUI()
	{
		UIaa.SetTrigger("up");
		isFriend = PlayerDate.Instance.FriendSystemInstance.JudgeIsMyFriend(APFriendIsLandModel.Instance.CurrentActiveFriendId);
		FriendId = APFriendIsLandModel.Instance.CurrentActiveFriendId;

		if (!isFriend)
		{
			maddImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("FriendsIsland_addFriend_icon");
		}
		else
		{
			maddImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("FriendsIsland_deleteFriend_icon");
		}

        //如果访问的是引导岛，则禁用图钉
        if (APFriendIsLandModel.Instance.CurrentActiveFriendId == 9999)
        {
            maddBtn.SetActive(false);
        }
        else
        {
            maddBtn.SetActive(true);
        }

        // Level comes from the friend's experience through the level table; the same lookup fills
        // currentFriendInfo.level below.
        mlevel.text = TableMgr.Instance.GetLevelByCurExp((int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.exp).ToString();
		mnameText.text = ComUtil.ParseUnicodeString(APFriendIsLandModel.Instance.CurrentFriendUser_Info.@base.name);
		mproperityCount.text = APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.flourish.ToString();
		likeText.text = APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.app_count.ToString();

		// A true GetLikeState means this friend was already liked, so the button is shown
		// disabled.
		if (!APFriendIsLandModel.Instance.GetLikeState(FriendId))
		{
			buttonAnim.sprite = canLikeImage;
			handImage.sprite = canLikeHandImage;
			likeButton.interactable = true;
		}
		else
		{
			buttonAnim.sprite = cantLikeImage;
			handImage.sprite = cantLikeHandImage;
			likeButton.interactable = false;
		}

		RefreshFriendRedPoint();

		// Reset each refresh so no field from a previous friend carries over.
		currentFriendInfo = default(FriendStruct);
		// Without a facebook_url, heaeUrl falls back to the icon index as text, e.g. index 3 gives
		// "3"; LoadHeadImage receives both values along with "picture_default".
		if (string.IsNullOrEmpty(APFriendIsLandModel.Instance.CurrentFriendUser_Info.@base.facebook_url))
		{
			currentFriendInfo.heaeUrl = ((int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.@base.icon_index).ToString();
		}
		else
		{
			currentFriendInfo.heaeUrl = APFriendIsLandModel.Instance.CurrentFriendUser_Info.@base.facebook_url;
		}
		currentFriendInfo.iconIndex = (int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.@base.icon_index;
		currentFriendInfo.onlyID = APFriendIsLandModel.Instance.CurrentActiveFriendId;
		currentFriendInfo.level = TableMgr.Instance.GetLevelByCurExp((int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.exp);
		currentFriendInfo.nameFriend = mnameText.text;
		currentFriendInfo.properity = (int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.flourish;
		currentFriendInfo.needHelpState = 0;
		currentFriendInfo.tradeState = 0;
		currentFriendInfo.thumbs_up = (int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.app_count;
		currentFriendInfo.task_score = (int)APFriendIsLandModel.Instance.CurrentFriendUser_Info.money.task_score;

		// Remaining helps are the daily max minus helps already used on this friend, e.g. max 5
		// with 2 used shows "3/5". When help remains, the find button's visibility is left to
		// EventShowFindButton.
		int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;

		if (remainHelpCount > 0)
		{
			HelpCountText.text = remainHelpCount + "/" + PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT;
		}
		else
		{
			// At zero or below, the count is drawn as a red 0, so a negative remainder never
			// appears.
			FindNextHelpBtn.gameObject.SetActive(false);
			HelpCountText.text = "<color=#ff0000ff>" + 0 + "</color>" + "/" + PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT;
		}

		IconLoadCache.LoadHeadImage(currentFriendInfo.iconIndex, currentFriendInfo.heaeUrl, mheadImage, "picture_default");
	}

	/// <summary>
	/// Raised by the tutorial; starts the rotation loop on the back icon.
	/// </summary>
	public void PlayBackButtonAnimation()
	{
		isPlay = true;
		AnimationPlay();
	}

	/// <summary>
	/// Completion callback of the rotation. It waits 2 seconds and plays again, so the loop runs
	/// until isPlay is cleared.
	/// </summary>
	public void AnimationCallBack()
	{
		Timer.AddDelayFunc(2f, (() =>
		{
			AnimationPlay();
		}), true);
	}

	public void AnimationPlay()
	{
		if (!isPlay)
			return;
		MathUtilLite.DoRotateAnimationPlay(iconSpriteTransform, Vector3.one, AnimationCallBack);
	}

	public void OnPublicClick(GameObject go)
	{
	}

	void OnPublicPress(GameObject go, bool state)
	{
	}

	void CloseThisUI(GameObject go)
	{
		UIMgr.Instance.HideUI(UIName);
	}

	/// <summary>
	/// Opens the friend list and slides this panel away; eFriend_BackToHome later brings it back
	/// with "up".
	/// </summary>
	void OnFriendsButtonClick(GameObject go)
	{
		SoundMgr.Instance.PlaySound("UI_tap");

		UIMgr.Instance.ShowUI("PanelFriendUI", typeof(PanelFriendUICtrl), null);
		UIaa.SetTrigger("down");
	}

	/// <summary>
	/// Ignored while another add or remove is pending. For an existing friend no request is sent
	/// here. Instead eFriend_AddFriendFresh goes out with this panel's transform, and removal only
	/// happens when eFriend_AddFriendComplete returns that transform with true.
	/// </summary>
	void OnaddButtonClick(GameObject go)
	{
		if (PlayerDate.Instance.FriendSystemInstance.isChangeFriend)
		{
			return;
		}

		SoundMgr.Instance.PlaySound("UI_tap");


		bool isBeFriend = !isFriend;
		FriendId = APFriendIsLandModel.Instance.CurrentActiveFriendId;

		if (!isBeFriend)
		{
			UIEventManger.Instance.SendEvent((ushort)EventDefine.eFriend_AddFriendFresh, transform, null);
			return;
		}

		// When friendIsFull returns true, the add request is sent and the pending flag set.
		// Otherwise a push message with language text 610 appears at the add icon.
		if (PlayerDate.Instance.FriendSystemInstance.friendIsFull())
		{
			PlayerDate.Instance.FriendSystemInstance.isChangeFriend = true;
			int sendId = NetMgr.Client_Request_Act_Friend(isBeFriend, FriendId, RequestActFriend);

			requestActFriend.Add(sendId, currentFriendInfo);
		}
		else
		{
			UIEventManger.Instance.SendEvent((ushort)EventDefine.ePushification, TableMgr.GetLanguageValue(610), maddImage.transform.position);
		}
	}

	/// <summary>
	/// Callback for add and remove. On success it flips isFriend, updates the friend list and icon,
	/// and moves the social achievement by plus or minus one; on failure nothing changes. Either
	/// way the pending entry and flag are cleared, so a new request can be made.
	/// </summary>
	public void RequestActFriend(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			FriendStruct friendInfo = requestActFriend[msgID];
			PanelFriendUICtrl.RequestTime = 0;
			isFriend = !isFriend;
			if (!isFriend)
			{
				PlayerDate.Instance.FriendSystemInstance.DeleteOneFriend(friendInfo);
				maddImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("FriendsIsland_addFriend_icon");
				TownHallModel.AddAchievement(AchievementType.Socialtalent, -1);
			}
			else
			{
				PlayerDate.Instance.FriendSystemInstance.AddOneFriend(friendInfo);
				maddImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("FriendsIsland_deleteFriend_icon");
				TownHallModel.AddAchievement(AchievementType.Socialtalent, 1);
			}
		}

		requestActFriend.Remove(msgID);
		PlayerDate.Instance.FriendSystemInstance.isChangeFriend = false;
	}

	void OnBackButtonClick(GameObject go)
	{
		SoundMgr.Instance.PlaySound("UI_tap");
		isPlay = false;
		// The teardown runs after the fade-out: the visit state is closed and the main UI rebuilt.
		// Then the fade-in and a camera zoom toward the grid of building 60001 start.
		GameSystem.ScreenFadeOut(delegate
		{
			PlayerDate.Instance.mFriendIsLandModel.QuitFriendIsLand();
			GameData.curPlayerModel = PlayerModel.None;
			PlayerDate.Instance.FarmingBuildingMode.ShowBuildingTip();
			PanelMainUICtrl.instance.InitMainUI();
			GameSystem.ScreenFadeIn(null);
			Vector3 targetPos = MapBase.GetGridPosById(PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60001));
			MapMgr.Instance.PlayVisitIslandCameraScaleIn(targetPos);
			TutorialUICtrl.Instance.ShowAllActiveIndicator();
		});
	}


	/// <summary>
	/// Only ever switches to the remove icon, when the visited player has become a friend; it never
	/// switches back.
	/// </summary>
	public void ChangeAddButtonImage()
	{
		if (GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			if (PlayerDate.Instance.FriendSystemInstance.JudgeIsMyFriend(FriendId))
			{
				maddImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("FriendsIsland_deleteFriend_icon");
				isFriend = true;
			}
		}
	}

	public void RefreshFriendRedPoint()
	{
		// The red point shows only when today's recommendations have not been shown and the
		// recommended list is not empty.
		if (PlayerProfile.LoadIsShowTodayReccommandFriends())
		{
			friendRedPoint.SetActive(false);
		}
		else
		{
			if (PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(RECOMMAND_LIST_PANEL_INDEX) == 0)
			{
				friendRedPoint.SetActive(false);
			}
			else
			{
				friendRedPoint.SetActive(true);
			}
		}
	}

	public void FindNextHelpStuffFunction(GameObject go)
	{
		APFriendIsLandModel.Instance.FindNeedHelpGridAndMove();
	}

	/// <summary>
	/// Both branches open the same dialog; a zero or negative remainder is shown as 0 in language
	/// text 662.
	/// </summary>
	public void OnPinterDown(GameObject go)
	{
		int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;

		if (remainHelpCount > 0)
		{
			DialogText.text = string.Format(TableMgr.GetLanguageValue(662), remainHelpCount);
			SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, Vector3.one, 0);
		}
		else
		{
			DialogText.text = string.Format(TableMgr.GetLanguageValue(662), 0);
			SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, Vector3.one, 0);
		}
	}

	public void OnPinterExit(GameObject go)
	{
		SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, Vector3.one, 0);
	}

	public void OnPinterUp(GameObject go)
	{
		SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, Vector3.one, 0);
	}

	/// <summary>
	/// Runs for every help event. The daily help task advances and AddNewHelp records the user in
	/// all cases, but the counter only changes when the helped user is the friend on screen.
	/// </summary>
	public void EventHelpCountChange(int userID)
	{
		DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.HELP_FRIEND, 1);
		if (userID == FriendId)
		{
			// For example, with max 5, helpCount going from 4 to 5 leaves 0, which hides the find
			// button and shows the red 0.
			APFriendIsLandModel.Instance.CurCachedFriendData.helpCount++;
			int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;

			if (remainHelpCount > 0)
			{
				FindNextHelpBtn.gameObject.SetActive(APFriendIsLandModel.Instance.CheckFriendIsNeedHelp());
				HelpCountText.text = remainHelpCount + "/" + PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT;
			}
			else
			{
				FindNextHelpBtn.gameObject.SetActive(false);
				HelpCountText.text = "<color=#ff0000ff>" + 0 + "</color>" + "/" + PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT;
			}
		}
		PlayerDate.Instance.FriendSystemInstance.AddNewHelp(userID);
	}

	/// <summary>
	/// The find button shows only while help remains and CheckFriendIsNeedHelp reports something to
	/// help with.
	/// </summary>
	public void EventShowFindButton()
	{
		int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;

		if (remainHelpCount > 0)
		{
			FindNextHelpBtn.gameObject.SetActive(APFriendIsLandModel.Instance.CheckFriendIsNeedHelp());
		}
		else
		{
			FindNextHelpBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Allows one like request per friend at a time. The data about the friend goes into
	/// requestActFriend so RequestLike can tell which friend the reply is for.
	/// </summary>
	public void OnLikeButtonClick()
	{
		SoundMgr.Instance.PlaySound("UI_tap");
		if (!requestLikeFriend.ContainsKey(FriendId))
		{
			int sendId = NetMgr.Client_Request_Like_Friend(FriendId, RequestLike);

			requestActFriend.Add(sendId, currentFriendInfo);

			requestLikeFriend.Add(FriendId, true);
		}
	}

	public void RequestLike(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			TDGAModel.UserDefineEvent(SelfEvent.clickZan);
			DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.CLICK_ZAN, 1);
			FriendStruct friendInfo = requestActFriend[msgID];
			// If the visitor has moved to another island since sending, the display is left alone,
			// but the like task still advances.
			if (friendInfo.onlyID == APFriendIsLandModel.Instance.CurrentActiveFriendId)
			{
				// Increments the shown count by parsing its text, e.g. "12" becomes "13", and also
				// increments thumbs_up in currentFriendInfo.
				int initialCount = int.Parse(likeText.text);
				initialCount++;
				likeText.text = initialCount.ToString();
				APFriendIsLandModel.Instance.SetLikeState(friendInfo.onlyID, true);
				buttonAnim.sprite = cantLikeImage;
				handImage.sprite = cantLikeHandImage;
				likeButton.interactable = false;
				currentFriendInfo.thumbs_up++;
			}

			PanelFriendUICtrl.RequestTime = 0;
		}
		// Both entries are cleared on success or failure, so a failed like can be tried again.
		requestLikeFriend.Remove(requestActFriend[msgID].onlyID);
		requestActFriend.Remove(msgID);
	}

	/// <summary>
	/// Returns false in every case. Back-to-home brings the panel back with "up".
	/// Add-friend-complete acts only when param1 is this panel's transform and param2 is true. It
	/// then sends a remove request, guarded by the same pending flag as the add button.
	/// </summary>
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch (id)
		{
			case (int)EventDefine.eFriend_BackToHome:
				UIaa.SetTrigger("up");
				break;
			case (int)EventDefine.eFriend_AddFriendComplete:
				if (param1 is Transform && (Transform)param1 == transform)
				{
					if ((bool)param2)
					{
						if (PlayerDate.Instance.FriendSystemInstance.isChangeFriend)
						{
							return false;
						}
						bool isBeFriend = false;

						PlayerDate.Instance.FriendSystemInstance.isChangeFriend = true;
						int sendId = NetMgr.Client_Request_Act_Friend(isBeFriend, FriendId, RequestActFriend);
						requestActFriend.Add(sendId, currentFriendInfo);
					}
				}
				break;
		}
		return false;
	}

	/// <summary>
	/// Priority reported to the event system; always 0.
	/// </summary>
	public int EventProority
	{
		get { return 0; }
	}
}
