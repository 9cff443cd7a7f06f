/*
 * Drives the warehouse panel: a recycling wrap list shows stored items, and tapping an item opens
 * a sell popup beside it. The player sets the sell count by tapping or holding the stepper
 * buttons. OnCreate wires the button, pointer and model events, and WarehouseModel events keep the
 * list and capacity label in sync. Sell requests are remembered by message ID in two dictionaries
 * until their callback arrives. The upgrade request is sent only when an update event whose param1
 * is this panel reaches HandleEvent.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class WarehouseUICtrl : UGUIUIBase, IEventListener
{
	#region 定义
	/// <summary>
	/// These are the hold delay before auto-repeat begins and then the step interval. At 0.1 s, a
	/// held button changes the count about ten times a second.
	/// </summary>
	private const float AUTO_CHANGE_DELAY = 0.8f;
	private const float AUTO_CHANGE_INTERVAL = 0.1f;

	/// <summary>
	/// 最大等级
	/// </summary>
	private const float MAX_LEVEL = 34;

	/// <summary>
	/// Calls that pass 1 as a second argument are the ones made when the sell popup opens or
	/// closes. Calls without it animate the whole panel.
	/// </summary>
	public UIAppearAnimation selfAnimation;
	
	/// <summary>
	/// 标题Text
	/// </summary>
	public Text titleText;

	/// <summary>
	/// 关闭按钮
	/// </summary>
	public Button closeButton;

	/// <summary>
	/// 面板遮罩按钮
	/// </summary>
	public Button maskButton;

	/// <summary>
	/// 面板按钮
	/// </summary>
	public Button panelButton;

	/// <summary>
	/// 升级按钮
	/// </summary>
	public Button upgradeButton;

	/// <summary>
	/// 物品列表
	/// </summary>
	public UIWrapContent itemWrapContent;
	
	/// <summary>
	/// 容量Text
	/// </summary>
	public Text capacityText;
	
	/// <summary>
	/// 出售物品信息
	/// </summary>
	public RectTransform sellItemInfo;

	/// <summary>
	/// Mirrored with a negative X scale when the popup opens to the item's left.
	/// </summary>
	public GameObject sellItemInfoBG;
	
	/// <summary>
	/// 出售按钮
	/// </summary>
	public Button sellButton;
	
	/// <summary>
	/// 减少按钮
	/// </summary>
	public Button decreaseButton;
	
	/// <summary>
	/// 增加按钮
	/// </summary>
	public Button increaseButton;
	
	/// <summary>
	/// 物品Image
	/// </summary>
	public Image sellItemImage;
	
	/// <summary>
	/// 物品名字Text
	/// </summary>
	public Text sellItemNameText;
	
	/// <summary>
	/// 物品数量Text
	/// </summary>
	public Text sellItemCountText;
	
	/// <summary>
	/// 获得金币数量Text
	/// </summary>
	public Text getGoldCountText;

	/// <summary>
	/// 正在出售的物品
	/// </summary>
	WarehouseItem sellingItem;
	
	/// <summary>
	/// 出售数量
	/// </summary>
	int sellCount;
	
	/// <summary>
	/// 准备自动改变出售数量
	/// </summary>
	bool prepareAutoChange;
	
	/// <summary>
	/// 准备自动改变出售数量计时器
	/// </summary>
	float prepareAutoChangeTimer = 0;
	
	/// <summary>
	/// 自动改变计时器
	/// </summary>
	float autoChangeTimer = 0;
	
	/// <summary>
	/// 自动改变
	/// </summary>
	bool beginAutoChange;
	
	/// <summary>
	/// 变化值
	/// </summary>
	int autoChangeValue = 1;

	/// <summary>
	/// 向服务器请求缓存的ID列表
	/// </summary>
	Dictionary<int, int> requestCachedIDDict = new Dictionary<int, int>();
	
	/// <summary>
	/// 向服务器请求缓存的出售数量列表
	/// </summary>
	Dictionary<int, int> requestCachedSellCountDict = new Dictionary<int, int>();
	#endregion

	public int EventProority
	{
		get{return 0;}
	}

	protected override List<string> FindNames
	{
		get { return new List<string>(0); }
	}
	/// <summary>
	/// Listens only for the warehouse update ID, which HandleEvent turns into the upgrade request.
	/// </summary>
	void Start()
	{
		PlayerDate.Instance.AttachEventNode(this);
		this.AttachEventListener(new System.UInt16[]{EventID.Id_Event_Warehouse_Update}, this);
	}
	
	/// <summary>
	/// After pointer down, the first timer runs to 0.8 s and then the count steps by
	/// autoChangeValue every 0.1 s. Subtracting the interval keeps the leftover time, so a 0.12 s
	/// frame carries 0.02 s toward the next step. Pointer up stops both phases.
	/// </summary>
	void Update()
	{
		//自动改变计时器
		if (prepareAutoChange && prepareAutoChangeTimer < AUTO_CHANGE_DELAY)
		{
			prepareAutoChangeTimer += Time.deltaTime;
			if (prepareAutoChangeTimer >= AUTO_CHANGE_DELAY)
			{
				beginAutoChange = true;
				autoChangeTimer = 0;
			}
		}
		
		//开始自动改变
		if (beginAutoChange && autoChangeTimer < AUTO_CHANGE_INTERVAL)
		{
			autoChangeTimer += Time.deltaTime;
			if (autoChangeTimer >= AUTO_CHANGE_INTERVAL)
			{
				autoChangeTimer -= AUTO_CHANGE_INTERVAL;
				ChangeSellCount(sellCount + autoChangeValue, autoChangeValue);
			}
		}
	}
	/// <summary>
	/// Ignores the update event unless param1 is this instance. The method returns false in every
	/// case.
	/// </summary>
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch(id)
		{
		case EventID.Id_Event_Warehouse_Update:
			if(  (param1 as WarehouseUICtrl) != this)
				return false;
			NetMgr.SendUpgradeWarehouse(RequestUpgradeWarehouseFinish);
			break;
		}
		return false;
	}

	//对应在父类里面的OnCreate
	protected override void OnCreate()
	{
		base.OnCreate();
		titleText.text = TableMgr.GetLanguageValue(269);
		closeButton.onClick.AddListener(OnCloseButtonClick);
		maskButton.onClick.AddListener(OnCloseButtonClick);
		panelButton.onClick.AddListener(OnPanelButtonClick);
		upgradeButton.onClick.AddListener(OnUpgradeButtonClick);
		sellButton.onClick.AddListener(OnSellButtonClick);
		decreaseButton.onClick.AddListener(OnDecreaseButtonClick);
		increaseButton.onClick.AddListener(OnIncreaseButtonClick);
		
		// Pointer down and up start and stop the hold-repeat in Update, while onClick still
		// handles single taps. A short tap ends before the 0.8 s delay, so it gives only the click
		// step.
		EventTrigger et1 = decreaseButton.gameObject.AddComponent<EventTrigger>();
		et1.AddPointerUp(OnDecreaseButtonPointerUp);
		et1.AddPointerDown(OnDecreaseButtonPointerDown);
		
		EventTrigger et2 = increaseButton.gameObject.AddComponent<EventTrigger>();
		et2.AddPointerUp(OnIncreaseButtonPointerUp);
		et2.AddPointerDown(OnIncreaseButtonPointerDown);
		
		itemWrapContent.onInitializeItem += OnInitializeWarehouseItem;
		itemWrapContent.onCreateItem += OnCreateWarehouseItem;
		
		// The scroll rect must already have an EventTrigger or this throws. Touching the list
		// hides the sell popup.
		itemWrapContent.scrollRect.GetComponent<EventTrigger>().AddPointerDown(OnItemScrollPointerDown);
		
		WarehouseModel.Event_AddItem += WarehouseModel_Event_AddItem;
		WarehouseModel.Event_RemoveItem += WarehouseModel_Event_RemoveItem;
		WarehouseModel.Event_LevelUp += WarehouseModel_Event_LevelUp;
		WarehouseModel.Event_ItemCountChanged += WarehouseModel_Event_ItemCountChanged;
		
		ResetUI();
		// ResetUI runs now and again whenever PlayerDate raises its reset event.
		PlayerDate.Event_ResetUI += ResetUI;
	}
	private void ResetUI()
	{
		// Sizes the list to the model's item count. The second argument is true only while
		// dataCount is still 0.
		itemWrapContent.Init(WarehouseModel.PlayerItemList.Count, itemWrapContent.dataCount == 0);
		foreach(UIWrapContentItem item in itemWrapContent.ListItem)
		{
			WarehouseItem warehoseItem = item.GetComponent<WarehouseItem>();
			warehoseItem.Event_OnClick += OnWarehouseItemClick;
		}
		// Capacity reads as used/capacity, e.g. "12/50", the same format the level-up and
		// count-change handlers write.
		capacityText.text = string.Format("{0}/{1}", WarehouseModel.PlayerItemCount, WarehouseModel.Capacity);
	}
	
	/// <summary>
	/// Each opening hides any leftover sell popup and hides the upgrade button at level 34. It also
	/// advances the upgrade tutorial if the tutorial is on its open-warehouse step.
	/// </summary>
	protected override void OnShow(object param1)
	{	
		
		base.OnShow(param1);
		SoundMgr.Instance.PlaySound("UI_open");
		PanelMainUICtrl.instance.SendEvent(EventID.Id_Event_Mission_PanelDailyMission);
		sellItemInfo.gameObject.SetActive(false);
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale);
		
		if(WarehouseModel.Level == MAX_LEVEL)
		{
			upgradeButton.gameObject.SetActive(false);
		}
		else
		{
			upgradeButton.gameObject.SetActive(true);
		}
		
		if(TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse) == TutorialModel.Index_OpenWareHouse)
		{
			TutorialModel.NextStep(TutorialSection.UpgradeWarehouse);
		}
	}

	/// <summary>
	/// Clears the selection and shrinks both the panel and the popup. The UI hides through
	/// CloseThisUI only when the panel tween completes.
	/// </summary>
	private void OnCloseButtonClick()
	{
		SoundMgr.Instance.PlaySound("UI_close");
		sellingItem = null;
		Tweener tween = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1);
		if(tween != null)
		{
			tween.OnComplete(CloseThisUI);
		}
	}
	
	/// <summary>
	/// Tapping the item already selected does nothing. Otherwise the list scrolls to the item, and
	/// SnapToItemFinish then opens the popup there.
	/// </summary>
	private void OnWarehouseItemClick(WarehouseItem item)
	{
		SoundMgr.Instance.PlayOneShot("UI_tap");
		if(sellingItem == item)
			return;
		itemWrapContent.SnapToItem(item.GetComponent<UIWrapContentItem>(), SnapToItemFinish);
	}
	
	private void OnItemScrollPointerDown(BaseEventData eventData)
	{
		HideSellItemInfo();
	}
	
	private void OnPanelButtonClick()
	{
		HideSellItemInfo();
	}
	
	private void OnUpgradeButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap");
		// requireItems holds pairs of item ID and required count. Each pair becomes four entries:
		// ID, owned, required, and required minus owned. For example, [5,10] with 3 owned gives
		// 5,3,10,7.
		int[] requireItems = TableMgr.Instance.GetWarehouseUpgradeRequireItems(WarehouseModel.Level);
		List<int> itemParm = new List<int>();
		for(int i = 0; i < requireItems.Length; i += 2)
		{
			// deltaCount goes negative when more than enough is owned, e.g. 12 owned of 10 gives
			// -2.
			int deltaCount = requireItems[i + 1] - WarehouseModel.GetItemCount(requireItems[i]);
			itemParm.Add(requireItems[i]);
			itemParm.Add(WarehouseModel.GetItemCount(requireItems[i]));
			itemParm.Add(requireItems[i + 1]);
			itemParm.Add(deltaCount);
		}
		
		infoStruct infoparam = new infoStruct(itemParm, (int)CONDITION_TYPY.WAREHOUSE, transform, 0);	
		// This panel goes along as the sender, and HandleEvent answers only an update event whose
		// param1 is this panel.
		UIEventManger.Instance.SendEvent(EventID.ID_SHOW_UPGRADECONDITIONUICTRL, infoparam, this);
		
		if(TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse) == TutorialModel.Index_UpgradeWareHouse)
		{
			TutorialModel.NextStep(TutorialSection.UpgradeWarehouse);
		}
	}
	
	private void OnSellButtonClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap");
		if(sellingItem == null)
		{
			return;
		}
		// A second sale of an item ID is blocked while one is pending, because requestCachedIDDict
		// maps each msgID to the item ID it sells.
		if(requestCachedIDDict.ContainsValue(sellingItem.ItemData.ID))
		{
			return;
		}
		int msgID = NetMgr.SendActWarehouseData((uint)sellingItem.ItemData.ID, (uint)sellCount, true,RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_RECYLE_PRODUCT, RequestSellItemFinish);
		requestCachedIDDict.Add(msgID, sellingItem.ItemData.ID);
		// The count is stored under the same msgID, so the callback uses the amount actually sent
		// even if the stepper changes meanwhile.
		requestCachedSellCountDict.Add(msgID, sellCount);
	}
	
	private void OnDecreaseButtonClick()
	{
		// The count never drops below 1 by tapping.
		if(sellCount > 1)
		{
			ChangeSellCount(sellCount - 1, -1);
		}
	}
	
	private void OnDecreaseButtonPointerUp(BaseEventData eventData)
	{
		beginAutoChange = false;
		prepareAutoChange = false;
	}
	
	private void OnDecreaseButtonPointerDown(BaseEventData eventData)
	{
		prepareAutoChange = true;
		prepareAutoChangeTimer = 0;
		// The sign sets the hold direction, and every press restarts the delay.
		autoChangeValue = -1;
	}
	
	private void OnIncreaseButtonClick()
	{
		// The count stops at the item's stored count.
		if(sellCount < sellingItem.ItemData.Count)
		{
			ChangeSellCount(sellCount + 1, 1);
		}
	}
	
	private void OnIncreaseButtonPointerUp(BaseEventData eventData)
	{
		beginAutoChange = false;
		prepareAutoChange = false;
	}
	
	private void OnIncreaseButtonPointerDown(BaseEventData eventData)
	{
		prepareAutoChange = true;
		prepareAutoChangeTimer = 0;
		autoChangeValue = 1;
	}
	
	private void OnInitializeWarehouseItem(GameObject go, int dataIndex)
	{
		WarehouseItem warehoseItem = go.GetComponent<WarehouseItem>();
		// Binds a recycled cell to the model item at dataIndex.
		warehoseItem.ItemData = WarehouseModel.PlayerItemList[dataIndex];
	}
	
	private void OnCreateWarehouseItem(GameObject go)
	{
		// Reuses an existing EventTrigger, so dragging any cell hides the popup.
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		if(trigger == null)
			trigger = go.AddComponent<EventTrigger>();
		trigger.AddBeginDrag(OnWarehouseItemBeginDrag);
	}
	
	private void OnWarehouseItemBeginDrag(BaseEventData eventData)
	{
		HideSellItemInfo();
	}
	
	private void WarehouseModel_Event_AddItem(WarehouseItemData itemData)
	{
		// Grows the list by one data slot, then re-hooks click handlers across the pooled cells.
		itemWrapContent.AddItem(1, false);
		RefreshPlayerItem();
	}
	
	private void WarehouseModel_Event_RemoveItem(WarehouseItemData itemData)
	{
		itemWrapContent.DeleteItem(1, false);
		RefreshPlayerItem();
	}
	
	/// <summary>
	/// Both this and the count-change handler ignore their arguments and rebuild the label from the
	/// model.
	/// </summary>
	private void WarehouseModel_Event_LevelUp(int newLevel)
	{
		capacityText.text = string.Format("{0}/{1}", WarehouseModel.PlayerItemCount, WarehouseModel.Capacity);
	}
	
	private void WarehouseModel_Event_ItemCountChanged(int currentMount, int maxMount)
	{
		capacityText.text = string.Format("{0}/{1}", WarehouseModel.PlayerItemCount, WarehouseModel.Capacity);
	}
	
	/// <summary>
	/// On success the model level rises, and the upgrade button hides once the level reaches 34.
	/// Failure changes nothing.
	/// </summary>
	private void RequestUpgradeWarehouseFinish(int msgID, object data, bool isSucceed)
	{
		if(isSucceed)
		{
			WarehouseModel.WarehouseLevelUpFun();
			if(WarehouseModel.Level == MAX_LEVEL)
			{
				upgradeButton.gameObject.SetActive(false);
			}
		}
	}
	
	private void RequestSellItemFinish(int msgID, object data, bool isSucceed)
	{
		if(isSucceed)
		{
			// The local sellCount shadows the field, so the cached amount is used rather than the
			// stepper value.
			int id = requestCachedIDDict[msgID];
			int sellCount = requestCachedSellCountDict[msgID];
			WarehouseModel.RemoveItem(id, sellCount);
			// Gold is SellPrice times count, e.g. 4 items at 15 gives 60. It is credited at the
			// gold text's position and added to two achievement totals.
			int gold = WarehouseModel.ItemDataDict[id].SellPrice * sellCount;
			GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, gold, getGoldCountText.transform.position);
			
			// 成就-企业家
			TownHallModel.AddAchievement(AchievementType.Entrepreneurs, gold);

            // 记录限时成就
            TownHallModel.RecordTimeLimitAchievement(AchievementType.Theultimatesales, gold);
			selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1);
			sellingItem = null;
		}
		// Both cache entries are removed on success or failure, which unblocks further sales of
		// that item.
		requestCachedIDDict.Remove(msgID);
		requestCachedSellCountDict.Remove(msgID);
	}
	
	private void CloseThisUI()
	{
		UIMgr.Instance.HideUI(UIName);
	}
	
	/// <summary>
	/// Removing before adding means a cell hooked once stays hooked once, and a newly pooled cell
	/// gains one handler.
	/// </summary>
	private void RefreshPlayerItem()
	{
		foreach(UIWrapContentItem item in itemWrapContent.ListItem)
		{
			WarehouseItem warehoseItem = item.GetComponent<WarehouseItem>();
			warehoseItem.Event_OnClick -= OnWarehouseItemClick;
		}
		foreach(UIWrapContentItem item in itemWrapContent.ListItem)
		{
			WarehouseItem warehoseItem = item.GetComponent<WarehouseItem>();
			warehoseItem.Event_OnClick += OnWarehouseItemClick;
		}
	}
	
	private void RefreshSellInfo()
	{
		// For example, a count of 3 at price 20 shows "x3" and "60".
		sellItemCountText.text = string.Format("x{0}", sellCount);
		getGoldCountText.text = (sellCount * sellingItem.ItemData.SellPrice).ToString();
	}
	
	private void ChangeSellCount(int newCount, int AutoChangeValue, bool playVoice = true)
	{
		// Sound plays only when newCount is already in range, so a hold pinned at a limit stays
		// silent. Both signs play the same clip, and 0 plays none.
		if(newCount >= 1 && newCount <= sellingItem.ItemData.Count && playVoice)
		{
			if(AutoChangeValue < 0){
				SoundMgr.Instance.PlaySound("Add");
			}  else if(AutoChangeValue > 0){
				SoundMgr.Instance.PlaySound("Add");	
			}
		}
		// Decrease is enabled only above 1 and increase only below the item count.
		sellCount = Mathf.Clamp(newCount, 1, sellingItem.ItemData.Count);
		decreaseButton.interactable = sellCount > 1;
		increaseButton.interactable = sellCount < sellingItem.ItemData.Count;
		RefreshSellInfo();
	}
	
	private void SnapToItemFinish(UIWrapContentItem wrapItem)
	{
		sellingItem = wrapItem.GetComponent<WarehouseItem>();
		sellItemInfo.gameObject.SetActive(true);
		
		RectTransform itemRectTransform = wrapItem.GetComponent<RectTransform>();
		RectTransform panelRectTransform = GetComponent<RectTransform>();
		
		Vector2 posInCanvasSpace = ComUtil.WorldToCanvasPosition(panelRectTransform, AppMgr.Instance.mainCamera, wrapItem.transform.position);
		// For a negative canvas x, the popup opens to the right, shifted by the item's width, with
		// its pivot on its left edge. Otherwise it opens left with a mirrored background.
		if(posInCanvasSpace.x < 0)
		{
			posInCanvasSpace.x += itemRectTransform.sizeDelta.x;
			sellItemInfoBG.transform.localScale = Vector3.one;
			sellItemInfo.pivot = new Vector2(0, 0.5f);
		}
		else
		{
			sellItemInfoBG.transform.localScale = new Vector3(-1, 1, 1);
			sellItemInfo.pivot = new Vector2(1, 0.5f);
		}
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1);
		// Lowers the popup by half the item's height.
		posInCanvasSpace.y -= itemRectTransform.sizeDelta.y / 2;
		sellItemInfo.anchoredPosition = posInCanvasSpace;
		sellItemImage.sprite = sellingItem.ItemData.Sprite;
		sellItemImage.SetNativeSize();
		sellItemNameText.text = sellingItem.ItemData.Name;
		// Starts at half the stack by integer division, e.g. 7 gives 3. A count of 1 gives 0,
		// which is clamped up to 1.
		ChangeSellCount(sellingItem.ItemData.Count / 2, 0, false);
	}
	
	private void HideSellItemInfo()
	{
		// Shrinks the popup and drops the selection, so selling needs another tap on an item.
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1);
		sellingItem = null;
	}
}
