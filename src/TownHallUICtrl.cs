/*
 * Runs the town hall window. On creation it copies achievement data from TownHallModel into a wrap
 * list, builds one avatar item per NPC unlock entry and wires every button; each show refreshes
 * player stats and scrolls to the first collectable achievement. Collecting an achievement is a
 * two-step network chain: first an update request, then a diamond and experience grant. Each
 * pending step is kept in a static dictionary keyed by message id until its callback removes it.
 * Avatar and name edits open sub-panels animated by index, and each sends one modify request whose
 * success callback writes the new value into GamePlayerModel.UserData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RALREREL;
using DG.Tweening;
using protos.game_protobuf;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TownHallUICtrl : UGUIUIBase, IEventListener
{
	/// <summary>
	/// Raised with the new toggle state whenever the player flips choiceToggle, after that state
	/// has been saved to PlayerProfile.
	/// </summary>
	public static Action<bool> Event_choiceToggleTip;
	/// <summary>
	/// Same value as the byte limit that OnNameInputValidate checks as a literal.
	/// </summary>
	public const int NAME_LENTH = 18;
	/// <summary>
	/// Characters the name field refuses; filled by the static constructor.
	/// </summary>
	private static readonly List<char> INVALID_CHARS;
	/// <summary>
	/// Animation slots used with selfAnimation are 0 for the whole window, 1 for the avatar panel
	/// and 2 for the name panel, and the calls pass them as literals.
	/// </summary>
	private const int EDIT_AVATAR_ANIMATION_INDEX = 1;
	private const int EDIT_NAME_ANIMATION_INDEX = 2;
	public UIAppearAnimation selfAnimation;
	public Button townHallCloseButton;
	public Button maskButton;
	public Text titleText;
	public Image avatarImage;
	public Text nameText;
	public Text levelText;
	public Text prosperityText;
	public Text totalScoreText;
	public Text totalValueText;
	public Text userIdText;
	public Button editAvatarButton;
	public GameObject EditAvatarButtonTip;
	public Button editNameButton;
	public Button gameCenterButton;
	public ScrollRect itemScrollRect;
	public CanvasGroup itemScrollbarCanvasGroup;
	public UIWrapContent itemWrapContent;
	public RectTransform collectableIndicator;
	public GameObject editorAvatarScorllRectObject;
	public GameObject editAvatarPanel;
	public GameObject editAvatarPanelMask;
	public Text editAvatartTitleText;
	public Button editAvatarConfirmButton;
	public Image editAvatarConfirmButtonImage;
	public Button editAvatarCloseButton;
	public Image choosedAvatarBGImage;
	public Image choosedAvatarImage;
	public Text choosedAvatarLevelRequireText;
	public Transform avatarContent;
	public GameObject editNamePanel;
	public GameObject editNamePanelMask;
	public Text editNameTitleText;
	public Button editNameCloseButton;
	public Button editNameConfirmButton;
	public InputField nameInputField;
	public Toggle choiceToggle;
	public Text choiceToggleText;
	/// <summary>
	/// Last achievement whose collect button was clicked; its reward text positions are where the
	/// gained exp and diamonds start from.
	/// </summary>
	private AchievementItem currentItem;
	/// <summary>
	/// Avatar highlighted in the edit panel; it may differ from inUsingAvatarItem until a change is
	/// confirmed.
	/// </summary>
	private AvatarItem choosedAvatarItem;
	/// <summary>
	/// Avatar matching UserData.Icon, shown in the main avatar image and replaced only after the
	/// server accepts a change.
	/// </summary>
	private AvatarItem inUsingAvatarItem;
	private bool isNetRequesting;
	private AchievementItemData[] dataList;
	/// <summary>
	/// Pending achievement requests keyed by the message id NetMgr returned; static, so shared by
	/// all instances and kept between shows.
	/// </summary>
	private static Dictionary<int, AchievementItemData> requestCachedDict;
	/// <summary>
	/// Avatar items keyed by the loop index in OnCreate; key 1 never appears.
	/// </summary>
	private static Dictionary<int, AvatarItem> requestAvatarItemDict;
	/// <summary>
	/// Added to the diamond text position so the diamond effect starts 0.4 units above it.
	/// </summary>
	private readonly Vector3 Offset_Diamond_Exp = new Vector3(0f, 0.4f, 0f);
	/// <summary>
	/// Seconds left until the next time-limited achievement check.
	/// </summary>
	private float timeLimitUpdateTimer = 1f;
	public bool IsNetRequesting
	{
		get
		{
			return this.isNetRequesting;
		}
		private set
		{
			this.isNetRequesting = value;
		}
	}
	public int EventProority
	{
		get
		{
			return 0;
		}
	}
	protected override List<string> FindNames
	{
		get
		{
			return new List<string>(0);
		}
	}
	private void Start()
	{
	}
	/// <summary>
	/// Whenever the timer drops to zero or below, it resets to one second and re-checks
	/// time-limited achievements; the decrement uses Time.fixedDeltaTime rather than the frame
	/// delta.
	/// </summary>
	private void Update()
	{
		this.timeLimitUpdateTimer -= Time.fixedDeltaTime;
		if (this.timeLimitUpdateTimer <= 0f)
		{
			this.timeLimitUpdateTimer = 1f;
			TownHallModel.CheckTimeLimitAchievementState();
		}
	}
	/// <summary>
	/// Handles no events; returning false leaves every event unhandled.
	/// </summary>
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		return false;
	}
	protected override void OnCreate()
	{
		base.OnCreate();
		// Subscribed before the data is copied, so a later reload of TownHallModel rebuilds the
		// list through EventAchievementDataInitFinish.
		TownHallModel.Event_AchievementDataInitFinish = (Action)Delegate.Combine(TownHallModel.Event_AchievementDataInitFinish, new Action(this.EventAchievementDataInitFinish));
		// Snapshot of the DataDict values in the dictionary's enumeration order; wrap rows index
		// into this array.
		this.dataList = new AchievementItemData[TownHallModel.DataDict.Count];
		TownHallModel.DataDict.Values.CopyTo(this.dataList, 0);
		this.itemWrapContent.onInitializeItem += new UIWrapContent.OnInitializeItem(this.InitializeAchievementItem);
		this.itemWrapContent.Init(TownHallModel.DataDict.Count, false);
		// Only the pooled wrap items get the collect handler; their data is swapped in
		// InitializeAchievementItem, so one subscription per pooled item covers every row.
		foreach (UIWrapContentItem current in this.itemWrapContent.ListItem)
		{
			AchievementItem component = current.GetComponent<AchievementItem>();
			component.Event_OnCollectButtonClick = (Action<AchievementItem>)Delegate.Combine(component.Event_OnCollectButtonClick, new Action<AchievementItem>(this.OnAchievementItemCollectButtonClick));
		}
		List<NPCUnlock> nPCUnlockList = TableMgr.Instance.GetNPCUnlockList();
		AvatarItem avatarItem = ResMgr.Instance.Load("AvatarItem", typeof(AvatarItem)) as AvatarItem;
		// The loop runs Count+1 times: index 0 adds avatar 0, index 1 is skipped, and each later
		// index i takes NpcId / 100 from unlock entry i-1. For example, NpcId 1203 at entry 2
		// gives avatar 12 under key 3.
		for (int i = 0; i <= nPCUnlockList.Count; i++)
		{
			if (i == 1)
			{
				continue;
			}
			int num = (i != 0) ? (nPCUnlockList[i - 1].NpcId / 100) : 0;
			AvatarItem avatarItem2 = UnityEngine.Object.Instantiate<AvatarItem>(avatarItem);
			avatarItem2.transform.SetParent(this.avatarContent.transform, false);
			avatarItem2.AvatarID = num;
			avatarItem2.Event_OnAvatarItemClick = (Action<AvatarItem>)Delegate.Combine(avatarItem2.Event_OnAvatarItemClick, new Action<AvatarItem>(this.OnAvatarItemClick));
			TownHallUICtrl.requestAvatarItemDict.Add(i, avatarItem2);
			// The avatar matching the saved icon starts both selected and in use; if none matches,
			// both fields stay as they were.
			if (avatarItem2.AvatarID == GamePlayerModel.UserData.Icon)
			{
				this.choosedAvatarItem = avatarItem2;
				this.inUsingAvatarItem = avatarItem2;
			}
		}
		this.RefreshChoosedAvatar(this.choosedAvatarItem);
		this.titleText.text = TableMgr.GetLanguageValue(0x10c);
		this.editAvatartTitleText.text = TableMgr.GetLanguageValue(0x230);
		this.editNameTitleText.text = TableMgr.GetLanguageValue(0x24e);
		this.totalScoreText.text = TableMgr.GetLanguageValue(0x22a);
		this.choiceToggleText.text = TableMgr.GetLanguageValue(0x2c2);
		this.nameText.text = GamePlayerModel.UserData.Name;
		this.nameInputField.text = GamePlayerModel.UserData.Name;
		this.levelText.text = GamePlayerModel.UserData.Level.ToString();
		this.prosperityText.text = GamePlayerModel.UserData.Prosperity.ToString();
		this.totalValueText.text = TownHallModel.GetTotalScoreValue().ToString();
		this.choosedAvatarLevelRequireText.text = string.Empty;
		// RefreshAvatarImage reads inUsingAvatarItem, so it has to run after the loop above
		// assigns it.
		this.RefreshAvatarImage();
		this.choiceToggle.onValueChanged.AddListener(new UnityAction<bool>(this.OnChoiceToggleChange));
		this.gameCenterButton.onClick.AddListener(new UnityAction(this.OnGameCenterButtonClick));
		this.townHallCloseButton.onClick.AddListener(new UnityAction(this.OnTownHallCloseButtonClick));
		this.maskButton.onClick.AddListener(new UnityAction(this.OnTownHallCloseButtonClick));
		this.editAvatarButton.onClick.AddListener(new UnityAction(this.OnEditAvatarButtonClick));
		this.editAvatarConfirmButton.onClick.AddListener(new UnityAction(this.OnEditAvatarConfirmButtonClick));
		this.editAvatarCloseButton.onClick.AddListener(new UnityAction(this.OnEditAvatarCloseButtonClick));
		this.editNameButton.onClick.AddListener(new UnityAction(this.OnEditNameButtonClick));
		this.editNameConfirmButton.onClick.AddListener(new UnityAction(this.OnEditNameConfirmButtonClick));
		this.editNameCloseButton.onClick.AddListener(new UnityAction(this.OnEditNameCloseButtonClick));
		InputField inputField = this.nameInputField;
		// Combined with the field's existing validator; the method accepts or blanks each typed
		// character.
		inputField.onValidateInput = (InputField.OnValidateInput)Delegate.Combine(inputField.onValidateInput, new InputField.OnValidateInput(this.OnNameInputValidate));
		// The added EventTrigger lets the first drag of the achievement list hide the collectable
		// indicator.
		EventTrigger eventTrigger = this.itemScrollRect.gameObject.AddComponent<EventTrigger>();
		WelvaroExtend.AddBeginDrag(eventTrigger, new UnityAction<BaseEventData>(this.OnItemScrollBeginDrag));
	}
	protected override void OnShow(object param1)
	{
		base.OnShow(param1);
		// The edit-avatar tip is only switched on here; OnEditAvatarButtonClick switches it off.
		if (PlayerProfile.LoadTownHallIsTipInUI())
		{
			this.EditAvatarButtonTip.SetActive(true);
		}
		this.choiceToggle.isOn = PlayerProfile.LoadTownHallAvatarIconSwitch();
		foreach (KeyValuePair<int, AvatarItem> current in TownHallUICtrl.requestAvatarItemDict)
		{
			// Writes each AvatarID back unchanged, so whatever that member refreshes runs again
			// with current data.
			current.Value.AvatarID = current.Value.AvatarID;
		}
		this.userIdText.text = MathUtilLite.GetStringAdd("ID:", GamePlayerModel.UserData.Id);
		SoundMgr.Instance.PlaySound("UI_open", false, null);
		this.RefreshAvatarImage();
		TownHallModel.CheckTimeLimitAchievementState();
		this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true);
		this.editNamePanel.SetActive(false);
		this.editNamePanelMask.SetActive(false);
		this.editAvatarPanel.SetActive(false);
		this.editAvatarPanelMask.SetActive(false);
		this.levelText.text = GamePlayerModel.UserData.Level.ToString();
		this.prosperityText.text = GamePlayerModel.UserData.Prosperity.ToString();
		this.totalValueText.text = TownHallModel.GetTotalScoreValue().ToString();
		// num ends as the index of the first collectable achievement, or as dataList.Length when
		// none is collectable; for collectable flags false, false, true it is 2.
		int num = 0;
		AchievementItemData[] array = this.dataList;
		for (int i = 0; i < array.Length; i++)
		{
			AchievementItemData achievementItemData = array[i];
			if (achievementItemData.IsCollectable)
			{
				break;
			}
			num++;
		}
		if (num >= this.dataList.Length)
		{
			this.collectableIndicator.gameObject.SetActive(false);
		}
		else
		{
			// Scrolls that row into view. The callback shows the bouncing indicator only while the
			// saved help flag is set, and clears the flag, so it appears once.
			this.itemWrapContent.MoveLegalPositionAccordingToIndex(num, 1f, delegate
			{
				if (PlayerProfile.LoadShowAchievementHelp())
				{
					PlayerProfile.SaveShowAchievementHelp(false);
					this.collectableIndicator.gameObject.SetActive(true);
					// Bobs 20 units up and back every 0.5 seconds and loops until the object is
					// hidden.
					this.collectableIndicator.transform.DOLocalMoveY(this.collectableIndicator.transform.localPosition.y + 20f, 0.5f, false).SetLoops(-1, LoopType.Yoyo);
				}
			});
			// Hidden straight away; only the scroll callback can reveal it.
			this.collectableIndicator.gameObject.SetActive(false);
		}
	}
	private void OnAchievementItemCollectButtonClick(AchievementItem item)
	{
		// Clicks are ignored while a request for this achievement is still pending, so one stage
		// is not sent twice.
		if (this.IsDataInCached(item.Data.ID))
		{
			return;
		}
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		this.currentItem = item;
		if (item.Data.IsCollectable)
		{
			// A clone carries the next stage to the server and leaves the model's entry untouched
			// until the reward is granted.
			AchievementItemData achievementItemData = item.Data.Clone();
			achievementItemData.Stage++;
			int key = NetMgr.SendUpdateAchievement(achievementItemData, new CallbackDelegate(this.RequestUpdateAchievementItemFinish));
			// The clone waits under the returned message id for
			// RequestUpdateAchievementItemFinish.
			TownHallUICtrl.requestCachedDict.Add(key, achievementItemData);
		}
	}
	private void OnChoiceToggleChange(bool result)
	{
		PlayerProfile.SaveTownHallAvatarIconSwitch(result);
		if (TownHallUICtrl.Event_choiceToggleTip != null)
		{
			TownHallUICtrl.Event_choiceToggleTip(result);
		}
	}
	private void OnGameCenterButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		SdkToU3d.OpenGameCenter();
	}
	private void OnTownHallCloseButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
		// HideUI runs from the shrink tween's completion, so the window finishes animating before
		// it is hidden.
		Tweener tweener = this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true);
		if (tweener != null)
		{
			tweener.OnComplete(new TweenCallback(this.CloseThisUI));
		}
	}
	private void OnAvatarItemClick(AvatarItem avatarItem)
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		// Moves the highlight to the clicked avatar; clicking the one already highlighted only
		// refreshes the preview.
		if (this.choosedAvatarItem != avatarItem)
		{
			if (this.choosedAvatarItem != null)
			{
				this.choosedAvatarItem.IsSelected = false;
			}
			this.choosedAvatarItem = avatarItem;
			this.choosedAvatarItem.IsSelected = true;
		}
		this.RefreshChoosedAvatar(this.choosedAvatarItem);
	}
	public void OnEditAvatarButtonClick()
	{
		TownHallModel.TipTownHallBuilt();
		TownHallModel.TipTownHallUIEditorIcon();
		this.EditAvatarButtonTip.SetActive(false);
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		this.editAvatarPanel.SetActive(true);
		this.editAvatarPanelMask.SetActive(true);
		this.editorAvatarScorllRectObject.SetActive(true);
		this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null, 0, true);
		// Each opening resets the selection to the avatar in use and drops any unconfirmed pick.
		if (this.choosedAvatarItem != this.inUsingAvatarItem)
		{
			if (this.choosedAvatarItem != null)
			{
				this.choosedAvatarItem.IsSelected = false;
			}
			this.choosedAvatarItem = this.inUsingAvatarItem;
			this.choosedAvatarItem.IsSelected = true;
		}
		this.RefreshChoosedAvatar(this.choosedAvatarItem);
	}
	private void OnEditAvatarConfirmButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		Clinet_request_modify_base_info clinet_request_modify_base_info = new Clinet_request_modify_base_info();
		// The modify request carries both name and icon, so the current name is resent unchanged
		// with the new icon.
		clinet_request_modify_base_info.name = ComUtil.GetUnicodeString(GamePlayerModel.UserData.Name);
		clinet_request_modify_base_info.icon_index = (uint)this.choosedAvatarItem.AvatarID;
		NetMgr.Instance.Send(1793, clinet_request_modify_base_info, new CallbackDelegate(this.RequestChangeAvatarFinish));
	}
	private void OnEditAvatarCloseButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		TownHallModel.TipCloseAvatarButton();
		foreach (KeyValuePair<int, AvatarItem> current in TownHallUICtrl.requestAvatarItemDict)
		{
			current.Value.AvatarID = current.Value.AvatarID;
		}
		// Closing only hides the scroll list and shrinks the panel; the current selection is left
		// as it is.
		this.editorAvatarScorllRectObject.SetActive(false);
		this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
	}
	private void OnEditNameButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		this.nameInputField.text = GamePlayerModel.UserData.Name;
		this.editNamePanel.SetActive(true);
		this.editNamePanelMask.SetActive(true);
		this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 2, null, null, 0, true);
		// Advances the tutorial when the current step is the one waiting for the name panel to
		// open.
		if (TutorialModel.CurrentIndex == TutorialModel.Index_OpenEditNamePanel)
		{
			TutorialModel.NextStep(TutorialSection.Limit);
		}
	}
	private void OnEditNameConfirmButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		// An empty name sends nothing and leaves the panel open.
		if (this.nameInputField.text != string.Empty)
		{
			Clinet_request_modify_base_info clinet_request_modify_base_info = new Clinet_request_modify_base_info();
			clinet_request_modify_base_info.name = ComUtil.GetUnicodeString(this.nameInputField.text);
			// The current icon is resent, so only the name changes.
			clinet_request_modify_base_info.icon_index = (uint)GamePlayerModel.UserData.Icon;
			NetMgr.Instance.Send(1793, clinet_request_modify_base_info, new CallbackDelegate(this.RequestChangeNameFinish));
		}
	}
	private void OnEditNameCloseButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2, null, null, 0, true);
		if (TutorialModel.CurrentIndex == TutorialModel.Index_CloseEditName)
		{
			TutorialModel.NextStep(TutorialSection.Limit);
		}
	}
	private void OnItemScrollBeginDrag(BaseEventData eventData)
	{
		this.collectableIndicator.gameObject.SetActive(false);
	}
	private void RequestUpdateAchievementItemFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// The pending clone identifies the achievement; DataDict is looked up by its Type, and
			// that model entry supplies the reward amounts.
			AchievementItemData achievementItemData = TownHallUICtrl.requestCachedDict[msgID];
			AchievementItemData achievementItemData2 = TownHallModel.DataDict[achievementItemData.Type];
			// The old id is removed and the entry is re-added under the new id in the same call,
			// so IsDataInCached keeps treating this achievement as pending across both requests.
			TownHallUICtrl.requestCachedDict.Remove(msgID);
			// Two entries are sent, a diamond add and an experience add, both tagged as an
			// achievement reward.
			List<Client_request_important_data_info> list = new List<Client_request_important_data_info>(3);
			Client_request_important_data_info client_request_important_data_info = new Client_request_important_data_info();
			client_request_important_data_info.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND;
			client_request_important_data_info.data_value = (uint)achievementItemData2.DiamondReward;
			client_request_important_data_info.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
			client_request_important_data_info.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ACHIEVEMENT_REWARD;
			list.Add(client_request_important_data_info);
			TDGAModel.GetDiamondStatistics(achievementItemData2.DiamondReward, GetDiamondType.achAccomplishment);
			Client_request_important_data_info client_request_important_data_info2 = new Client_request_important_data_info();
			client_request_important_data_info2.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP;
			client_request_important_data_info2.data_value = (uint)achievementItemData2.ExpReward;
			client_request_important_data_info2.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
			client_request_important_data_info2.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ACHIEVEMENT_REWARD;
			list.Add(client_request_important_data_info2);
			int key = NetMgr.SendActImportantDataList(list, new CallbackDelegate(this.RequestGetAchievementRewardFinish));
			TownHallUICtrl.requestCachedDict.Add(key, achievementItemData2);
		}
		else
		{
			// A failed update frees the achievement for another click.
			TownHallUICtrl.requestCachedDict.Remove(msgID);
		}
	}
	private void RequestGetAchievementRewardFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			AchievementItemData achievementItemData = TownHallUICtrl.requestCachedDict[msgID];
			// Gains are applied locally only after the server confirms the grant; exp starts from
			// the item's exp text, and diamonds start from its diamond text plus the offset.
			GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, achievementItemData.ExpReward, this.currentItem.expValueText.transform.position);
			GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, achievementItemData.DiamondReward, this.currentItem.diamondValueText.transform.position + this.Offset_Diamond_Exp);
			TownHallModel.CollectAchievementReward(achievementItemData);
			int totalScoreValue = TownHallModel.GetTotalScoreValue();
			// Total score is recomputed after collecting, and the level it maps to is passed to
			// BuildingManager event 43.
			int townHallLevelByScore = TableMgr.Instance.GetTownHallLevelByScore(totalScoreValue);
			BuildingManager.Instance.SendEvent(43, -2, townHallLevelByScore);
			this.totalValueText.text = totalScoreValue.ToString();
			SdkToU3d.ReportScore(totalScoreValue);
			this.collectableIndicator.gameObject.SetActive(false);
		}
		// Removed whether or not the grant succeeded.
		TownHallUICtrl.requestCachedDict.Remove(msgID);
	}
	public void RequestChangeNameFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// The name is read from the input field when the reply arrives, not when the request
			// was sent.
			GamePlayerModel.UserData.Name = this.nameInputField.text;
			this.nameText.text = this.nameInputField.text;
			this.nameInputField.text = GamePlayerModel.UserData.Name;
			this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2, null, null, 0, true);
			if (TutorialModel.CurrentIndex == TutorialModel.Index_CloseEditName)
			{
				TutorialModel.NextStep(TutorialSection.Limit);
			}
		}
	}
	public void RequestChangeAvatarFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			GamePlayerModel.UserData.Icon = this.choosedAvatarItem.AvatarID;
			// The in-use flag moves from the old item to the chosen one before the main image is
			// refreshed from inUsingAvatarItem.
			this.inUsingAvatarItem.IsInUsing = false;
			this.choosedAvatarItem.IsInUsing = true;
			this.inUsingAvatarItem = this.choosedAvatarItem;
			this.RefreshAvatarImage();
			this.selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
		}
	}
	private void InitializeAchievementItem(GameObject go, int dataIndex)
	{
		AchievementItem component = go.GetComponent<AchievementItem>();
		// dataIndex is the row's position in dataList, supplied by the wrap content as rows
		// scroll.
		component.Data = this.dataList[dataIndex];
	}
	private void CloseThisUI()
	{
		UIMgr.Instance.HideUI(this.UIName, null);
	}
	private char OnNameInputValidate(string text, int charIndex, char addedChar)
	{
		// Length is measured in Encoding.Default bytes, so a character that encodes to several
		// bytes uses more of the limit.
		byte[] bytes = Encoding.Default.GetBytes(text);
		byte[] bytes2 = Encoding.Default.GetBytes(addedChar.ToString());
		// Rejects the character when text plus new character reach 18 bytes: 16 bytes plus a
		// one-byte character (17) is accepted, while 17 bytes plus one is refused.
		if (bytes.Length + bytes2.Length >= 18)
		{
			// Returning the null character makes the InputField drop the typed character.
			return '\0';
		}
		// Characters not in INVALID_CHARS pass through unchanged.
		bool flag = TownHallUICtrl.INVALID_CHARS.IndexOf(addedChar) == -1;
		if (flag)
		{
			return addedChar;
		}
		return '\0';
	}
	private bool IsDataInCached(int id)
	{
		// Linear scan over pending requests; a match on ID means this achievement already has a
		// request in flight.
		foreach (AchievementItemData current in TownHallUICtrl.requestCachedDict.Values)
		{
			if (current.ID == id)
			{
				return true;
			}
		}
		return false;
	}
	private void RefreshAvatarImage()
	{
		this.avatarImage.sprite = this.inUsingAvatarItem.AvatarSprite;
	}
	private void EventAchievementDataInitFinish()
	{
		// Rebuilds the snapshot after the model reloads; the second Init argument is true only
		// when the list previously had no rows.
		this.dataList = new AchievementItemData[TownHallModel.DataDict.Count];
		TownHallModel.DataDict.Values.CopyTo(this.dataList, 0);
		this.itemWrapContent.Init(this.dataList.Length, this.itemWrapContent.dataCount == 0);
		// Pending requests are cleared together with the rebuilt data.
		TownHallUICtrl.requestCachedDict.Clear();
	}
	private void RefreshChoosedAvatar(AvatarItem choosedItem)
	{
		// Every caller passes choosedAvatarItem, which the locked branch also reads for
		// UnlockLevel.
		this.choosedAvatarImage.sprite = choosedItem.AvatarSprite;
		// Unlocked avatars get normal materials and an active confirm button; locked ones are
		// greyed, show the required level and disable confirm.
		if (choosedItem.IsUnlock)
		{
			this.choosedAvatarImage.material = null;
			this.choosedAvatarBGImage.material = null;
			this.choosedAvatarLevelRequireText.text = string.Empty;
			this.editAvatarConfirmButton.interactable = true;
			this.editAvatarConfirmButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03");
		}
		else
		{
			this.choosedAvatarBGImage.material = GameData.mPutGreyMaterial;
			this.choosedAvatarImage.material = GameData.mPutGreyMaterial;
			this.choosedAvatarLevelRequireText.text = string.Format(TableMgr.GetLanguageValue(0x15e), this.choosedAvatarItem.UnlockLevel);
			this.editAvatarConfirmButton.interactable = false;
			this.editAvatarConfirmButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
		}
	}
	static TownHallUICtrl()
	{
		// Runs once before the type is first used, building the refused characters (punctuation,
		// symbols and space) and the two shared dictionaries.
		List<char> list = new List<char>();
		list.Add('\'');
		list.Add('"');
		list.Add('~');
		list.Add('`');
		list.Add('!');
		list.Add('@');
		list.Add('#');
		list.Add('$');
		list.Add('%');
		list.Add('^');
		list.Add('&');
		list.Add('*');
		list.Add('(');
		list.Add(')');
		list.Add('+');
		list.Add('=');
		list.Add('>');
		list.Add('<');
		list.Add('|');
		list.Add('{');
		list.Add('}');
		list.Add('/');
		list.Add('\\');
		list.Add(':');
		list.Add(';');
		list.Add(',');
		list.Add('?');
		list.Add(' ');
		TownHallUICtrl.INVALID_CHARS = list;
		TownHallUICtrl.requestCachedDict = new Dictionary<int, AchievementItemData>();
		TownHallUICtrl.requestAvatarItemDict = new Dictionary<int, AvatarItem>();
	}
}
