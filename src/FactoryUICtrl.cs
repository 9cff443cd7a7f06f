using RALREREL;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class FactoryUICtrl : UGUIUIBase, IEventListener
{
	#region 属性模型

	private const float CELL_WIDE_SPACE = 45;	//格子间距
	private const float CELL_WIDTH = 100;		//格子宽度
	private const float BACKGROUND_BASE_LENGHT = 138;	//基础背景长度

	public const int SLIDERWHITH = 150;

	public const string WORKING = "working";
	public const string FINISH = "finish";
	public const string LID_ON_IT = "lineup";
	public const string DOWN = "new";
	public const string START = "start";
	public const string EMPTY = "empty";
	public const string QUEUE = "queue";

	public WaitHarvestItem[] completeProductArray;
	public RectTransform proBackGround;
	public Transform PredfWuPingParent;
	public DownGuaZai_Cybevan PredfWuPing;

	public bool isClose;

	private List<DownGuaZai_Cybevan> producableProList = new List<DownGuaZai_Cybevan>();	//当前生产列表物品

	public Button addBoxButton;                                                                                                     //新增箱子按钮
	public Text addBoxExpandGoldText;                                                                                               //新增箱子费用文字面板
	public Text surplusTimeText;    //剩余时间文本
	public Button diamondSkipButton;    //钻石跳过按钮
	public Text factoryTitleText;    //工厂标题文本
	public Button closeButton;    // 关闭按钮
	public Text needSkipDiamondText;    //需要钻石数量
	public Image needSkipDiamondAniamtionImage;  //生产物动画
	public GameObject needSkipDiamondHideImage;  //生产时直钓鱼隐藏的图片
	public Image proMaxTipImage;                                                                                                    //满生产文字提示
	public Text proMaxTipText;                                                                                                      //满生产文字显示
	public Button backGroundMaskImage;  //背景蒙板
	public UIAppearAnimation selfAnimation; //自身动画
	public Image producedSlider; //已生产的滑块
	public GameObject arrows;
	public FactoryUI_AnimationComponents selfLayout; //动画控制器

	/// <summary>
	/// 当前可生产总格子
	/// </summary>
	private int canProduceCount = 5;

	/// <summary>
	/// 当前工厂扩容数量
	/// </summary>
	private int currentExpandMount = 2;

	/// <summary>
	/// 是否打开
	/// </summary>
	private bool isOpen;

	/// <summary>
	/// 是否正处于网络连接
	/// </summary>
	private bool isNetRequesting;

	/// <summary>
	/// 制造时提示
	/// </summary>
	private TipLitUI recipeTips;

	/// <summary>
	/// 制造时提示
	/// </summary>
	private LockTitle lockRecipeTips;

	/// <summary>
	/// 提示框长度
	/// </summary>
	private float recipeTipsLenght;

	/// <summary>
	/// 收获物品缓存
	/// </summary>
	private Dictionary<int, ProductCache> harveProductListCache = new Dictionary<int, ProductCache>();

	/// <summary>
	/// 需要钻石数量
	/// </summary>
	private int needSkipDiamondNumber;

	/// <summary>
	/// 扩容箱子数量-金币价格列表
	/// </summary>
	private int[] expandGoldArray;

	/// <summary>
	/// 当前扩容所需金币
	/// </summary>
	private int curExpandGold;

	/// <summary>
	/// 工厂生产列表
	/// </summary>
	private List<KeyValuePair<int, bool>> productList = new List<KeyValuePair<int, bool>>();

	/// <summary>
	/// 正在生产物品缓存
	/// </summary>
	private GoingProductCache goingProduceData = null;

	/// <summary>
	/// 工厂数据
	/// </summary>
	private FactoryBuildingData currentFactoryData = null;

	/// <summary>
	/// 买箱子缓存
	/// </summary>
	private Dictionary<int, int> buyBoxCacheDict = new Dictionary<int, int>();

	private AudioSource enterSources;//进入工厂声音

	#endregion 属性模型

	#region 系统函数

	public static FactoryUICtrl Instance { get; private set; } //单例

	protected override List<string> FindNames { get { return new List<string>() { }; } } //绑定UI控件

	public FactoryBuildingData CurrentBuildingData { get { return currentFactoryData; } set { currentFactoryData = value; } }

	public int EventProority { get { return 0; } }

	private void Update()
	{
		ProductionTimeCountDown();
	}

	#endregion 系统函数

	#region UGUI相关事件 

	//-------创建UI执行一次(初始化)----------
	protected sealed override void OnCreate() //UI创建时
	{
		Instance = this;                    //获取该单例模式 对象
		UIEventManger.Instance.AttachEventNode(this);    //UI事件注册监听
		AttachEventListener(new ushort[] { 79 }, this);
		//获取类对象
		selfAnimation = GetComponent<UIAppearAnimation>();    //自身动画

		selfLayout = GetComponent<FactoryUI_AnimationComponents>();//动画控制器

		addBoxButton.onClick.AddListener(OnAddBoxClick);            //新增箱子按钮
		diamondSkipButton.onClick.AddListener(OnDiamondSkipClick);  //钻石跳过按钮
		closeButton.onClick.AddListener(OnCloseUIClick);
		backGroundMaskImage.onClick.AddListener(OnCloseUIClick);
		proMaxTipText.text = TableMgr.GetLanguageValue(611);	//红色满生产提示

		// A model update clears the request flag. This also frees the screen when a callback never
		// fires.
		FactoryModel.Event_FactoryModelUpdate += RefreshNetRequestingState; //工厂网络连接恢复
	}

	//-------初始化工程ui
	public void InitializedUI(int _grid)
	{
		selfLayout.ListParent.gameObject.SetActive(true);       //设置当前工厂游戏对象显示
		Timer.AddDelayFunc(0.2f, OpenBox, true);
		currentFactoryData = FactoryModel.BuildingDataDict[_grid];  //获取当前工厂数据
		currentExpandMount = currentFactoryData.AllowsNumber;   // currentExpandMount就是代表现在开放的箱子数量，如果服务器默认状态箱子数量两个，AllowsNumber应该是2
		RefreshHavestTip();
		factoryTitleText.text = TableMgr.GetLanguageValue(currentFactoryData.FactoryInfo.buildingName);      // 设置工厂标题
		expandGoldArray = TableMgr.Instance.GetFactoryPutExpandGoldByBiogocalId
			(currentFactoryData.FactoryInfo.biologicalId);
		productList = TableMgr.Instance.GetFactoryPutByBuildingId(currentFactoryData.FactoryInfo.biologicalId);
		// AllowsNumber picks the price of the next box from expandGoldArray, offset by 3. When the
		// offset would step one past the end, the last entry is reused. With a 4-entry array and
		// AllowsNumber 7, 7-3 equals the length, so index 3 is shown.
		addBoxExpandGoldText.text = expandGoldArray[currentFactoryData.AllowsNumber - 3 ==
			expandGoldArray.Length ? currentFactoryData.AllowsNumber - 4 : currentFactoryData.AllowsNumber - 3].ToString();
		if (currentFactoryData.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING || currentFactoryData.BoxDataList[0].IsStart)
		{
			//如果当前状态为FACTORY_GRID_STATUS_RUNNING，也就是运行中
			diamondSkipButton.gameObject.SetActive(true);           //直接处于生产中状态
			SoundMgr.Instance.PlayAloneSound("GCstart", true, callbackEnter, 0);
		}

		selfLayout.InitFactory(currentFactoryData);             //动画控制器初始化工厂数据

		InitHarversArrayData();

		SetUpdateContentSize(productList);//更新生产列表大小
	}

	//刷新收获提示
	void RefreshHavestTip()
	{
		// The collect arrow shows only at level 3 or higher, with items waiting, in buildings
		// 20007 or 20004, and before the harvest tutorial is saved as done.
		if (GamePlayerModel.UserData.Level >= 3 && currentFactoryData.ProList.Count > 0)
		{
			if (currentFactoryData.BuildingId == 20007 || currentFactoryData.BuildingId == 20004)
			{
				if (!PlayerProfile.IsFactoryHavestTutorialFinish())
				{
					arrows.SetActive(true);
				}
				else
				{
					arrows.SetActive(false);
				}
			}
			else
			{
				arrows.SetActive(false);
			}
		}
		else
		{
			arrows.SetActive(false);
		}
	}

	void InitHarversArrayData()
	{
		for (int i = 0; i < completeProductArray.Length; i++)
		{
			EventTriggerListener listener = EventTriggerListener.Get(completeProductArray[i].gameObject);

			listener.onEnter = OnCompleteProductEnter;
		}
		RefreshProList();
	}

	protected override void OnShow(object param1)//开始显示
	{
		// isOpen is set only when the appear tween completes, so a second show after that returns
		// early. OnHide resets it.
		if (isOpen)
		{
			return;
		}
		base.OnShow(param1);
		isClose = false;
		SoundMgr.Instance.PlaySound("UI_open", false, null);
		selfAnimation.Tagerttransform[1].localScale = Vector3.zero;
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true).OnComplete(() =>
		{
			isOpen = true; //动画结束之后
		});
		Timer.AddDelayFunc(0.2f, PlayLitAnimation, true);
		if (TutorialModel.CurrentIndex == TutorialModel.Index_OpenWineFactory)
		{
			TutorialModel.NextStep();
		}
	}
	//声音播放状态
	private void callbackEnter(object c)
	{
		enterSources = (AudioSource)c;
	}
	protected override void OnHide(object param1) //隐藏效果
	{
		if (recipeTips != null)
		{
			recipeTips.gameObject.SetActive(false);
		}
		if (lockRecipeTips != null)
		{
			lockRecipeTips.gameObject.SetActive(false);
		}

		currentFactoryData = null;
		selfLayout.currentFactoryData = null;
		GameDef.IsDragForFactory = false;
		isOpen = false;
	}

	protected override void OnDestroy()
	{
		DetachEventListener(new ushort[] { 79 }, this); //移除事件监听
		if (UIEventManger.Instance)
		{
			UIEventManger.Instance.DetachEventNode(this);   //UI事件node移除
		}
	}

	#endregion UGUI相关事件 

	#region 自身方法

	//-------工厂收获物品------
	//获取当前箱子 收获物品 空的位置
	public Vector3 ReturnProductFreePos()
	{
		// Returns the first hidden slot's position, or Vector3.zero when all are showing.
		for (int i = 0; i < completeProductArray.Length; i++)
		{
			if (completeProductArray[i].gameObject.activeSelf == false)
				return completeProductArray[i].transform.position;
		}
		return Vector3.zero;
	}

	//刷新待收获列表
	public void RefreshProList()
	{
		for (int i = 0; i < completeProductArray.Length; i++)
		{
			// Slots past ProList, or holding 0, are cleared. 0 marks an empty entry.
			if (i < currentFactoryData.ProList.Count)
			{
				if (currentFactoryData.ProList[i] != 0)
				{
					completeProductArray[i].SetSprite(currentFactoryData.ProList[i]);
				}
				else
				{
					completeProductArray[i].ClearSprite();
				}
			}
			else
			{
				completeProductArray[i].ClearSprite();
			}
		}

		RefreshHavestTip();
	}

	//切换当前箱子状态
	public void BoxStatusChanged(int _type)
	{
		if (_type == 1)
		{
			proMaxTipImage.gameObject.SetActive(false);
			producedSlider.transform.gameObject.SetActive(true);
			surplusTimeText.transform.gameObject.SetActive(true);
			// The skip button and loop sound wait 0.5s for the box animation. The sound plays only
			// if the factory UI is still open then.
			Timer.AddDelayFunc(0.5f, () =>
			{
				diamondSkipButton.gameObject.SetActive(true);           //直接处于生产中状态
				if (UIMgr.Instance.isOpenUI("FactoryUI"))
				{
					SoundMgr.Instance.PlayAloneSound("GCstart", true, callbackEnter, 0);
				}
				else
				{
					SoundMgr.Instance.StopAloneSound();
				}
				if (TutorialModel.CurrentIndex == TutorialModel.Index_WaitForFactoryBoxAnimation)
				{
					TutorialModel.NextStep();
				}
			}, true);
		}
		else if (_type == 2)
		{
			proMaxTipImage.gameObject.SetActive(true);
			producedSlider.transform.gameObject.SetActive(false);
			surplusTimeText.transform.gameObject.SetActive(false);
			diamondSkipButton.gameObject.SetActive(false);
			// The loop sound stops only if it has been captured and is playing.
			if (enterSources != null && enterSources.isPlaying)
			{
				SoundMgr.Instance.StopAloneSound();
			}
		}
		else if (_type == 0)
		{
			proMaxTipImage.gameObject.SetActive(false);
			producedSlider.transform.gameObject.SetActive(false);
			surplusTimeText.transform.gameObject.SetActive(false);
			diamondSkipButton.gameObject.SetActive(false);
			if (enterSources != null && enterSources.isPlaying)
			{
				SoundMgr.Instance.StopAloneSound();
			}
		}
	}

	#region 监听

	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch (id)
		{
			case 79:
				// Event 79 applies only to the product this screen is waiting on. Any other id, or
				// a non-int payload, is ignored.
				if (param1 is int && goingProduceData != null && goingProduceData.productId == (int)param1)
				{
					isNetRequesting = true;    // 开始网络请求

					for (int i = 0; i < currentFactoryData.BoxDataList.Count; i++)
					{
						// Box 0 is checked first on every pass, so an idle first box is always the
						// one used. Otherwise the first idle box at index i is used. If none is
						// idle, no request is sent, but isNetRequesting stays true until the model
						// update clears it.
						if (currentFactoryData.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
						{
							NetMgr.SendFctoryProcessPro(currentFactoryData.Grid, goingProduceData, currentFactoryData.BoxDataList[0], true, DiamondProcessProCallBack);	//对第一个箱子进行操作
							break;
						}
						else if (currentFactoryData.BoxDataList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
						{
							NetMgr.SendFctoryProcessPro(currentFactoryData.Grid, goingProduceData, currentFactoryData.BoxDataList[i], true, DiamondProcessProCallBack);
							break;
						}
					}

				}
				break;
		}
		return false;
	}

	#endregion 监听

	#region 控件相关回调

	public void OnProductionItemDrag(ProductionItem _itme)
	{
		if (isNetRequesting)
		{
			return;
		}
		if (_itme.isProCanDrag)
		{
			GameDef.IsDragForFactory = true;
			if (recipeTips == null)
			{
				TipLitUI tipsObj = Resources.Load<TipLitUI>("UI/FactoryUI/TipLitUI");
				recipeTips = Instantiate(tipsObj);
				recipeTips.transform.SetParent(_itme.transform);
				recipeTips.rectTransfrom.localScale = Vector3.one;
				recipeTipsLenght = recipeTips.InitLayOut(_itme.currentProId);
			}
			// In the bottom band the preview is cancelled and the tip sits on the item. Elsewhere,
			// the tip is placed on the side away from the screen edge.
			if (Input.mousePosition.y < Screen.height * 0.28f)
			{
				FactoryUI_AnimationComponents.instance.ExitReadyToBuiltBox();
				recipeTips.rectTransfrom.localPosition = Vector3.zero;
			}
			else if (Input.mousePosition.x > Screen.width * 0.5f)
			{
				FactoryUI_AnimationComponents.instance.ReadyToBuiltBox(_itme.currentProId);
				recipeTips.rectTransfrom.localPosition = new Vector3(-(recipeTipsLenght / 2 + 80), -150, 0);
			}
			else
			{
				recipeTips.rectTransfrom.localPosition = new Vector3(recipeTipsLenght / 2 + 80, -150, 0);
				FactoryUI_AnimationComponents.instance.ReadyToBuiltBox(_itme.currentProId);
			}
			// Tips 600 or wider are always placed by screen side, even in the bottom band, so they
			// stay on screen.
			if (Input.mousePosition.x > Screen.width * 0.5f && recipeTipsLenght >= 600)
			{
				recipeTips.rectTransfrom.localPosition = new Vector3(-(recipeTipsLenght / 2 + 80), -150, 0);
			}
			if (Input.mousePosition.x <= Screen.width * 0.5f && recipeTipsLenght >= 600)
			{
				recipeTips.rectTransfrom.localPosition = new Vector3(recipeTipsLenght / 2 + 80, -150, 0);
			}
		}
	}

	public void OnProductionItemEndDrag(ProductionItem _itme)
	{
		if (isNetRequesting)
		{
			return;
		}
		GameDef.IsDragForFactory = false;
		if (_itme.isProCanDrag && recipeTips != null)
		{
			FactoryUI_AnimationComponents.instance.ExitReadyToBuiltBox();
			recipeTips.gameObject.SetActive(false);
		}
	}

	public void OnProductionItemDown(ProductionItem _itme)
	{
		if (isNetRequesting)
		{
			return;
		}
		SoundMgr.Instance.PlayOneShot("UI_tap", 1, null);
		if (_itme.isProCanDrag)
		{

			if (recipeTips == null)
			{
				if (_itme.Parent[1] != _itme.transform.parent)
				{
					_itme.transform.SetParent(_itme.Parent[1]);
				}
				TipLitUI tipsObj = Resources.Load<TipLitUI>("UI/FactoryUI/TipLitUI");
				recipeTips = Instantiate(tipsObj);
				recipeTips.transform.SetParent(_itme.transform);
				recipeTips.rectTransfrom.localScale = Vector3.one;
				recipeTipsLenght = recipeTips.InitLayOut(_itme.currentProId);
			}
			else
			{
				recipeTips.transform.SetParent(_itme.transform);
				recipeTips.gameObject.SetActive(true);
				recipeTips.InitDater(_itme.currentProId);
			}
			recipeTips.gameObject.SetActive(true);
			recipeTips.rectTransfrom.localPosition = Vector3.zero;
			if (TutorialModel.CurrentIndex == TutorialModel.Index_DragRiceToBox)
			{
				TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Limit).arrow.gameObject.SetActive(false);
				TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Limit).arrow1.gameObject.SetActive(true);
			}
		}
		else
		{
			if (lockRecipeTips == null)
			{
				if (_itme.Parent[1] != null)
				{
					_itme.transform.SetParent(_itme.Parent[1]);
				}
				LockTitle tipsObj = Resources.Load<LockTitle>("UI/PlantingfieldUI/TipLitUI3");
				lockRecipeTips = Instantiate(tipsObj);

				lockRecipeTips.transform.SetParent(_itme.transform);
				lockRecipeTips.rectTransform.localScale = Vector3.one;
				lockRecipeTips.InitDater(_itme.currentProId);
				lockRecipeTips.gameObject.SetActive(true);
			}
			else
			{
				lockRecipeTips.transform.SetParent(_itme.transform);
				lockRecipeTips.GetComponent<LockTitle>().InitDater(_itme.currentProId);
				lockRecipeTips.gameObject.SetActive(true);
			}
			lockRecipeTips.gameObject.SetActive(true);
			lockRecipeTips.transform.localPosition = Vector3.zero;
		}
	}

	public void OnProductionItemUp(ProductionItem _itme)
	{
		GameDef.IsDragForFactory = false;
		// Returning the item to Parent[0] undoes the reparenting to Parent[1] done on press.
		// Position and scale are reset either way.
		if (_itme.Parent[0] != _itme.transform.parent)
		{
			_itme.transform.SetParent(_itme.Parent[0]);
			_itme.transform.localPosition = Vector3.zero;
			_itme.transform.localScale = Vector3.one;
		}
		else
		{
			_itme.transform.localPosition = Vector3.zero;
			_itme.transform.localScale = Vector3.one;
		}
		if (_itme.isProCanDrag)
		{
			if (recipeTips != null)
			{
				recipeTips.gameObject.SetActive(false);
			}
			FactoryUI_AnimationComponents.instance.ExitReadyToBuiltBox();
		}
		else if (lockRecipeTips != null)
		{
			lockRecipeTips.gameObject.SetActive(false);
		}
		// Tips are hidden before the request check, so a drop while waiting still clears them. A press
		// that came while a request was pending made no tip, and its drop counts for nothing.
		if (isNetRequesting || (_itme.isProCanDrag && recipeTips == null))
		{
			return;
		}
		// A drop counts only when the recipe is draggable and CheckCurrentBoxStatus is false for
		// this grid.
		if (_itme.isProCanDrag && !FactoryModel.CheckCurrentBoxStatus(CurrentBuildingData.Grid))
		{
			// A release in the bottom 28% of the screen is over the recipe strip and is a cancel.
			// The same threshold in OnProductionItemDrag hides the box preview.
			if (Input.mousePosition.y > Screen.height * 0.28f)
			{
				// With enough ingredients, the first idle box gets the request. Otherwise, event
				// 78 opens a shortfall prompt.
				if (recipeTips.GetEounghtOrNo(_itme.currentProId))
				{
					if (isNetRequesting || !selfLayout.GetSomeItems())
					{
						return;
					}
					for (int i = 0; i < currentFactoryData.BoxDataList.Count; i++)
					{
						if (currentFactoryData.BoxDataList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
						{
							// The flag goes up before the send, so further drags, clicks and drops
							// are refused until ProcessProCallBack or a model update clears it.
							isNetRequesting = true;
							goingProduceData = new GoingProductCache();
							goingProduceData.productId = _itme.currentProId;
							goingProduceData.productData = new ProductionItemData(_itme.currentProId);

							if (TutorialModel.CurrentIndex == TutorialModel.Index_DragRiceToBox)
							{
								TutorialModel.NextStep();
							}

							NetMgr.SendFctoryProcessPro(currentFactoryData.Grid, goingProduceData, currentFactoryData.BoxDataList[i], false, ProcessProCallBack);
							return;
						}
					}
					WelvaroDebug.Log("工厂放入检测", "无任何箱子可放入", WelvaroDebug.SymbolType.Tag_LY);
				}
				else
				{
					bool b = selfLayout.GetSomeItems();
					if (b && !isNetRequesting)
					{
						goingProduceData = new GoingProductCache();
						goingProduceData.productId = _itme.currentProId;
						goingProduceData.productData = new ProductionItemData(_itme.currentProId);
						List<int> infoList = new List<int>();
						int[] formulaArray = TableMgr.Instance.GetProductinInfoById(_itme.currentProId).oneId;
						// oneId holds pairs of (item id, needed count). Each becomes four ints:
						// id, needed, owned, missing. An odd length would read past the end.
						for (int i = 0; i < formulaArray.Length; i += 2)
						{
							infoList.Add(formulaArray[i]);
							infoList.Add(formulaArray[i + 1]);
							infoList.Add(WarehouseModel.GetItemCount(formulaArray[i]));
							infoList.Add(formulaArray[i + 1] - WarehouseModel.GetItemCount(formulaArray[i]));
						}

						UIEventManger.Instance.SendEvent(78, new infoStruct(infoList, 0, transform), _itme.currentProId);
					}
				}

			}
			else
			{
				if (TutorialModel.CurrentIndex == TutorialModel.Index_DragRiceToBox)
				{
					TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Limit).arrow.gameObject.SetActive(true);
					TutorialUICtrl.Instance.GetSectionActiveIndicator(TutorialSection.Limit).arrow1.gameObject.SetActive(false);
				}
			}
		}

	}

	#endregion 控件相关回调

	#region 网络回调

	void DiamondProcessProCallBack(int msgID, object data, bool isSucceed)
	{
		SoundMgr.Instance.PlaySound("completebox");
		isNetRequesting = false;
		Server_response_message responDiamond = data as Server_response_message;
		if (isSucceed)
		{
			DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FACTORY_PRODUCE_ITEM, 1);
			// Only the first response entry's grid is read. If it matches the open factory, the
			// box animates here; otherwise the model is updated for that other factory.
			if (currentFactoryData != null && responDiamond.response[0].grid == currentFactoryData.Grid)
			{
				selfLayout.GetSomeitems(goingProduceData.productId, goingProduceData.productData.ProductFormulaDict, true, selfLayout.factoryIndex);
			}
			else
			{
				FactoryModel.SomeBoxEnterBuilt((int)responDiamond.response[0].grid, goingProduceData.productId, true);
			}
			TownHallModel.AddAchievement(AchievementType.ManufacturingTycoon, 1);
			goingProduceData = null;
		}
	}

	void ProcessProCallBack(int msgID, object data, bool isSucceed)	//往箱子发送物品
	{
		SoundMgr.Instance.PlaySound("completebox");
		isNetRequesting = false;
		Server_response_message response = data as Server_response_message;
		if (isSucceed)
		{
			DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FACTORY_PRODUCE_ITEM, 1);
			// When the factory screen is closed, only the model is updated, even for the same
			// grid.
			if (UIMgr.Instance.isOpenUI("FactoryUI"))
			{
				if (currentFactoryData != null && response.response[0].grid == currentFactoryData.Grid)
				{
					selfLayout.GetSomeitems(goingProduceData.productId, goingProduceData.productData.ProductFormulaDict, false, selfLayout.factoryIndex);
				}
				else
				{
					FactoryModel.SomeBoxEnterBuilt((int)response.response[0].grid, goingProduceData.productId, false);
				}
			}
			else
			{
				FactoryModel.SomeBoxEnterBuilt((int)response.response[0].grid, goingProduceData.productId, false);
			}
			TownHallModel.AddAchievement(AchievementType.ManufacturingTycoon, 1);
			//扣除当前生产物品消耗物
			foreach (KeyValuePair<WarehouseItemData, int> kv in goingProduceData.productData.ProductFormulaDict)
			{
				WarehouseModel.RemoveItem(kv.Key.ID, kv.Value);
			}
			goingProduceData = null;
		}
	}

	//刷新物品大小
	private void SetUpdateContentSize(List<KeyValuePair<int, bool>> BuiltLieBiao)
	{
		// Width is base plus one cell and one gap per recipe: 5 recipes give 138 + 500 + 225 =
		// 863.
		canProduceCount = BuiltLieBiao.Count;
		proBackGround.sizeDelta = new Vector2
			(BACKGROUND_BASE_LENGHT + CELL_WIDTH * canProduceCount + CELL_WIDE_SPACE * canProduceCount, proBackGround.sizeDelta.y);

		for (int i = 0; i < producableProList.Count; i++)
		{
			producableProList[i].gameObject.SetActive(false);
		}
		// Items are reused from the pool and only created when needed. Handlers are attached once,
		// at creation, so reuse does not add them twice.
		for (int i = 0; i < canProduceCount; i++)
		{
			if (producableProList.Count > i)
			{
				producableProList[i].One.InitData(BuiltLieBiao[i].Key, BuiltLieBiao[i].Value, PredfWuPingParent.parent, producableProList[i].transform);
				producableProList[i].transform.localPosition = new Vector3(producableProList[i].transform.localPosition.x, producableProList[i].transform.localPosition.y, 0);
				producableProList[i].gameObject.SetActive(true);
			}
			else
			{
				DownGuaZai_Cybevan item = Instantiate(PredfWuPing);
				producableProList.Add(item);
				item.transform.SetParent(PredfWuPingParent);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
				item.One.InitData(BuiltLieBiao[i].Key, BuiltLieBiao[i].Value, PredfWuPingParent.parent, item.transform);
				item.One.Event_ProductionItemDown += OnProductionItemDown;
				item.One.Event_ProductionItemUp += OnProductionItemUp;
				item.One.Event_ProductionItemDrag += OnProductionItemDrag;
				item.One.Event_ProductionItemEndDrag += OnProductionItemEndDrag;
			}
		}
	}


	/// <summary>
	/// 工厂网络连接恢复
	/// </summary>
	void RefreshNetRequestingState()
	{
		isNetRequesting = false;
	}

	#endregion 网络回调

	#region 滑动框范围

	private void OnCloseUIClick()
	{
		// The screen cannot be closed until the tutorial passes the factory level-up step.
		if (TutorialModel.CurrentIndex <= TutorialModel.Index_WaitForLevelUpInFactory)
		{
			return;
		}
		if (enterSources != null)
		{
			SoundMgr.Instance.StopAloneSound();
		}
		SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
		// isClose is set by PlayLitAnimation 0.2s after showing, so a close click during the
		// opening animation does nothing.
		if (isClose)
		{
			//播放 缩小消失的动画
			var tween = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true);

			selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
			// Factory data is cleared and the UI hidden only when the shrink tween completes.
			if (tween != null)
			{
				Timer.AddDelayFunc(0.1f, CloseBox, true);

				tween.OnComplete(() =>
				{
					currentFactoryData = null;
					selfLayout.currentFactoryData = null;
					UIMgr.Instance.HideUI(UIName); //当为panelUI时
				});
			}
			selfLayout.ClearUI();
		}
	}

	private void OnCloseUIClick(BaseEventData arg0)
	{
		OnCloseUIClick();
	}

	private void CloseBox()
	{
		selfLayout.ListParent.gameObject.SetActive(false);
		if (selfLayout.AddGame != null)
		{
			selfLayout.AddGame.SetActive(false);
		}
	}

	private void OpenBox()
	{
		selfLayout.ListParent.gameObject.SetActive(true);       //设置当前工厂游戏对象显示
	}

	private void PlayLitAnimation()
	{
		isClose = true;
		selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null, 0, true);
	}

	#endregion 滑动框范围
	//剩余跳过时间刷新
	private void ProductionTimeCountDown()
	{
		if (currentFactoryData == null)
		{
			return;
		}
		List<int> times = FactoryModel.GetTimeDelayForId(currentFactoryData.Grid);
		int totleTime = times[0];
		// A negative times[0] means nothing is counting down, so the timer and the skip button are
		// hidden.
		if (totleTime >= 0)
		{
			if (!surplusTimeText.enabled)
			{
				surplusTimeText.enabled = true;
			}
			string s = string.Empty;
			// Exactly 3600 takes the mm:ss branch and shows 60:00.
			if (totleTime > 3600)
			{
				// Above one hour the time shows as hh:mm:ss. The middle field is the minutes left
				// after whole hours: for 3725 seconds, 3725/60 - 1*60 = 2, giving 01:02:05.
				s = string.Format("{0:00}:{1:00}:{2:00}", totleTime / 3600, (totleTime / 60) - (totleTime / 3600 * 60), totleTime % 60);
			}
			else
			{
				s = string.Format("{0:00}:{1:00}", totleTime / 60, totleTime % 60);
			}
			// The progress fraction is elapsed over total, capped at 1. With a total of 600 and
			// 150 left, it is 450/600 = 0.75. A total of zero gives a non-finite result, which the
			// cap does not catch.
			float temp = (float)(times[1] - totleTime) / times[1] > 1 ? 1 : (float)(times[1] - totleTime) / times[1];

			// The right edge is pulled in by the unfilled share of SLIDERWHITH. At 0.75,
			// offsetMax.x = -(150 - 112.5) = -37.5.
			producedSlider.rectTransform.offsetMax = new Vector2(-1 * (SLIDERWHITH - SLIDERWHITH * temp), 0);
			surplusTimeText.text = s;

			needSkipDiamondNumber = ComUtil.GetSkipDiamondByTime(totleTime);

			// A skip cost of zero switches the button to its free label and sprite and hides the
			// gem image.
			if (needSkipDiamondNumber != 0)
			{
				needSkipDiamondText.text = "        " + needSkipDiamondNumber;
				needSkipDiamondAniamtionImage.sprite = selfLayout.FactoryButton[0];
				needSkipDiamondHideImage.SetActive(true);
			}
			else
			{
				needSkipDiamondText.text = TableMgr.GetLanguageValue(453);
				needSkipDiamondAniamtionImage.sprite = selfLayout.FactoryButton[1];
				needSkipDiamondHideImage.SetActive(false);
			}
		}
		else
		{
			surplusTimeText.enabled = false;

			diamondSkipButton.gameObject.SetActive(false);
		}
	}

	#region 工序完成物品

	bool CheckHaverGameObjectIndex(string go)
	{
		foreach (ProductCache item in harveProductListCache.Values)
		{
			if (item.trans.name == go)
			{
				return true;
			}
		}
		return false;
	}

	void OnCompleteProductEnter(GameObject go)
	{
		if (GameDef.IsDragForFactory || CheckHaverGameObjectIndex(go.name))
		{
			return;
		}
		arrows.SetActive(false);
		SoundMgr.Instance.PlaySound("collectItem");
		ProductCache proCache = new ProductCache();
		for (int i = 0; i < currentFactoryData.ProList.Count; i++)
		{
			if (currentFactoryData.ProList[i] != 0)
			{
				proCache.currentHavesCount++;
			}
		}

		// The slot name must parse as an int. It counts the active, unclaimed slots before this
		// one. The 1-based result, minus one, indexes ProList, so it lines up only while visible
		// slots match ProList order.
		for (int i = 0; i < int.Parse(go.name); i++)
		{
			if (completeProductArray[i].gameObject.activeSelf && !CheckHaverGameObjectIndex(completeProductArray[i].gameObject.name))
			{
				proCache.currentHarvesIndex += 1;
			}
		}

		// If no active slot comes before this one, currentHarvesIndex stays 0 and the index
		// becomes -1.
		proCache.currentPutCount = TableMgr.Instance.GetProductinInfoById(currentFactoryData.ProList[proCache.currentHarvesIndex - 1]).outPut;

		proCache.trans = go.transform;

		// Outputs of harvests still awaiting a reply are counted against warehouse space. Without
		// this, several quick collects could overfill the warehouse before any reply arrives.
		int ss = 0;
		foreach (ProductCache item in harveProductListCache.Values)
		{
			ss += item.currentPutCount;
		}

		if (WarehouseModel.PlayerItemCount + proCache.currentPutCount + ss <= WarehouseModel.Capacity)
		{
			proCache.currentProductId = currentFactoryData.ProList[proCache.currentHarvesIndex - 1];

			// The request carries the ProList index taken before RemoveAt. The entry is removed
			// right away, on the client side, so the next collect's index already reflects it.
			int msgID = NetMgr.SendFactoryHarvestPro(currentFactoryData.Grid, proCache.currentHarvesIndex - 1, HarvesProCallBack);
			harveProductListCache.Add(msgID, proCache);

			// This runs before the server answers, and a failed reply does not put the item back.
			currentFactoryData.ProList.RemoveAt(proCache.currentHarvesIndex - 1);
		}
		else
		{
			// When the warehouse is full, event 81 carries no list. The tutorial step below still
			// advances.
			infoStruct tempStruct = new infoStruct(null, 0, transform);
			UIEventManger.Instance.SendEvent(81, tempStruct, null);
		}

		if (TutorialModel.CurrentIndex == TutorialModel.Index_CollectProduct)
		{
			TutorialModel.NextStep();
		}
	}

	void HarvesProCallBack(int msgID, object data, bool isSucceed)	//收获产品
	{
		Server_common_response2 status = data as Server_common_response2;
		if (isSucceed)
		{
			DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FACTORY_GET_ITEM, 1);
			GameData.AddOneGoodsAndExp(harveProductListCache[msgID].currentProductId, harveProductListCache[msgID].currentPutCount, harveProductListCache[msgID].trans.position, 6, transform);  //收获物品
            EntranceSceneCtrl.Instance.SendEvent(55, (int)status.list[0].grid, harveProductListCache[msgID].currentHarvesIndex - 1);
            // Reaching level 3 marks the harvest tutorial as done, which hides the arrow from then
            // on.
            if (GamePlayerModel.UserData.Level>=3)
			{
				PlayerProfile.SaveFactoryHavestTutorialValue(true);
			}
			if (currentFactoryData != null && status.list[0].grid == CurrentBuildingData.Grid)
			{
				// A count of 6 is taken at tap time, including the item being collected now. Only
				// that case calls GetBoxOver / GetNetBoxRun.
				if (harveProductListCache[msgID].currentHavesCount == 6)
				{
					selfLayout.GetBoxOver(1);
				}
				harveProductListCache[msgID].trans.gameObject.SetActive(false);
				// Box indexes are renumbered 0..n-1 after each collect so they follow list
				// positions.
				for (int i = 0; i < currentFactoryData.BoxDataList.Count; i++)
				{
					currentFactoryData.BoxDataList[i].Index = i;
				}
			}
			else
			{
				Log.Debug("工厂收取排查 第七位");
				if (harveProductListCache[msgID].currentHavesCount == 6)
				{
					Log.Debug("工厂收取排查 第八位");
					FactoryModel.GetNetBoxRun((int)status.list[0].grid);
				}
			}

		}
		// The cache entry is removed whether or not the request succeeded. This keeps failed
		// harvests from reserving space forever.
		if (harveProductListCache.ContainsKey(msgID))
		{
			harveProductListCache.Remove(msgID);
		}
	}

	#endregion 工序完成物品

	#region 工序树位置拖动

	//UGUI-----打开扩展工序树位置
	private void OnAddBoxClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f);
		if (isNetRequesting)
		{
			return;
		}
		// This uses the same price lookup as InitializedUI, keyed by currentExpandMount. It is
		// stored in curExpandGold so the callback charges the price that was shown when the
		// request went out.
		curExpandGold = expandGoldArray[currentExpandMount - 3 == expandGoldArray.Length ? currentExpandMount - 4 : currentExpandMount - 3];
		if (GamePlayerModel.UserData.Diamond >= curExpandGold)
		{
			isNetRequesting = true;
			int msgId = NetMgr.Client_Request_Extend(currentFactoryData.Grid, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY, true, UseDiamondAddBoxCallBack);
			buyBoxCacheDict.Add(msgId, CurrentBuildingData.Grid);
		}
		else
		{
			infoStruct tempStruct = new infoStruct(null, 1, transform, curExpandGold);
			UIEventManger.Instance.SendEvent(80, tempStruct, null);
		}
	}

	//UGUI-----扩展工序树位置回调
	private void UseDiamondAddBoxCallBack(int msgID, object data, bool isSucceed)
	{
		isNetRequesting = false;
		if (isSucceed)
		{
			GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -curExpandGold, addBoxButton.transform.position);
			TDGAModel.ExpendDiamondConsume(curExpandGold, ExpendDiamondType.BuyNewBox);
			if (buyBoxCacheDict.ContainsKey(msgID))
			{
				// The grid is saved with msgId because the player may have switched factories
				// before the reply. A reply for another grid goes out as event 48 instead of
				// growing this screen.
				if (currentFactoryData != null && buyBoxCacheDict[msgID] == CurrentBuildingData.Grid)
				{
					currentExpandMount += 1;
					// The counter has moved up by one, so the label now shows the next box's
					// price. Once the count runs past the array plus one, the lookup goes out of
					// range.
					int tempValue = expandGoldArray[currentExpandMount - 3 == expandGoldArray.Length ?
						currentExpandMount - 4 : currentExpandMount - 3];
					addBoxExpandGoldText.text = tempValue.ToString();
					selfLayout.AddOneMountFactory();
				}
				else
				{
					EntranceSceneCtrl.Instance.SendEvent(48, buyBoxCacheDict[msgID]);
					Log.Debug("其他工厂咯");
				}
			}
		}
		// The pending-purchase record is dropped on both success and failure.
		if (buyBoxCacheDict.ContainsKey(msgID))
		{
			buyBoxCacheDict.Remove(msgID);
		}
	}

	void AddElseFactoryBox(int grid)
	{
		EntranceSceneCtrl.Instance.SendEvent(48, grid);

	}

	//UGUI-----钻石跳过工序树位置处理
	private void OnDiamondSkipClick()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f);
		if (isNetRequesting)
		{
			return;
		}
		List<FactoryBoxData> boxList = currentFactoryData.BoxDataList;
		for (int i = 0; i < boxList.Count; i++)
		{
			if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
			{
				// The cost comes from the last frame's countdown. Only the first running box is
				// skipped, and the loop stops after it whether or not there are enough gems.
				if (GamePlayerModel.UserData.Diamond >= needSkipDiamondNumber)
				{
					isNetRequesting = true;
					NetMgr.SendFctoryUseDiamondSkipProcess(currentFactoryData.Grid, boxList[i].BoxId, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY, UseDiamondSkipProcessProCallBack);
				}
				else
				{
					isNetRequesting = false;
					infoStruct tempStruct = new infoStruct(null, 1, transform, 1);
					UIEventManger.Instance.SendEvent(80, tempStruct, null);
				}
				break;
			}
		}
	}

	//UGUI-----钻石跳过工序树位置处理回调
	private void UseDiamondSkipProcessProCallBack(int msgID, object data, bool isSucceed)
	{
		isNetRequesting = false;
		Server_common_response2 status = data as Server_common_response2;
		if (isSucceed)
		{
			DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FACTORY_GET_ITEM, 1);
			// The deduction uses needSkipDiamondNumber when the reply arrives, which Update may
			// have changed since the click.
			GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -needSkipDiamondNumber, diamondSkipButton.transform.position);
			TDGAModel.ExpendDiamondConsume(needSkipDiamondNumber, ExpendDiamondType.SkipCreateTime);
			int curProId = FactoryModel.UseDiamondSkipProcessProCallBack(data);
			if (currentFactoryData != null && status.list[0].grid == CurrentBuildingData.Grid)
			{
				diamondSkipButton.gameObject.SetActive(false);
				UIEventManger.Instance.SendEvent(134, 1, curProId);
			}

			// Skipping in the tutorial jumps straight to the level-up wait step.
			if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipProduce)
			{
				TutorialModel.SetStep(TutorialModel.Index_WaitForLevelUpInFactory);
			}
		}
	}

	#endregion 工序树位置拖动

	#endregion 自身方法
}
