/*
 * Drives one popup canvas that hosts several stacked dialogs: a material-shortfall dialog, a
 * currency-shortfall dialog, a warehouse-upgrade or building-repair dialog, an order-delete dialog
 * and a small product-info bubble. HandleEvent receives events through UIEventManger, fills the
 * chosen dialog from an infoStruct, pushes its value onto the static openPanelIndex stack and
 * plays a scale-in tween; CloseThisUI and toShopPanel pop the top entry with a scale-out tween. A
 * dialog with stack value v lives at child v + 2, child 0 is a dimming backdrop whose alpha
 * follows the tween, and the last child blocks input while a tween runs. Button handlers spend
 * diamonds or gold, call NetMgr purchase and warehouse-upgrade requests, and re-raise events such
 * as EnoughStuffContinue so the requester can resume. Update swaps the global GameState and the
 * multitouch setting while the mask is visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 信息UI控制器.
/// </summary>
public class PanelInfoUICtrlCtrl : UGUIUIBase,IEventListener
{
	/// <summary>
	/// use for limited order to delete identifier.
	/// </summary>
	private const int Delete_LimitOrder_Const = 15;
	public enum Event_Enum { Panelinfouictrlctrl_ShowLackMaterial = 78, Panelinfouictrlctrl_Show = 80, Panelinfouictrlctrl_ShowWarehouseFull = 81 }
	/// <summary>
	/// Saved by Update when the mask first becomes visible and written back when it hides, so the
	/// state from before the popup is restored once per show.
	/// </summary>
	private GameState gameStateBeforeOpen;
	/// <summary>
	/// Paired with gameStateBeforeOpen for Input.multiTouchEnabled, which Update forces off while
	/// the mask is up.
	/// </summary>
	private bool multiTouchEnabledBeforeOpen;

	#region UI控件;

	#region 原材料不足控件;

	/// <summary>
	/// Title of the material dialog; HandleEvent fills it from language entry 289 or 295 depending
	/// on the infoStruct Id.
	/// </summary>
	private Text mStuffInfoText;
	//布局;
	private RectTransform mStuffLeft;
	//材料布局物体;
	private Transform mStuffGameObject;
	//材料布局图片;
	private Image[] mStuffImage = new Image[7];
	//材料布局文字;
	private Text[] mText = new Text[7];
	//消耗钻石布局文字;
	private Text mStuffText;

	//消耗钻石按钮控件；
	public GameObject mStuffBtn;
	//消需求物体;
	private Transform mStuffNeedGameObject;
	//需求材料图片;
	private List<Image> mNeedImage = new List<Image>();
	//需求材料文字;
	private List<Text> mNeedText = new List<Text>();
	//需求材料加载代替图片;
	private List<Image> mNeedStuffImage = new List<Image>();
	//需求材料加载代替文字;
	private List<Text> mNeedStuffText = new List<Text>();
	//材料足够对勾按钮列表;
	private List<Image> duiGou = new List<Image>();
	//材料不够按钮列表;
	private List<Button> mNeedStuffBtn = new List<Button>();
	//按钮控件;
	private Button mStuffNeedBtn;
	//需要的材料钻石数量;
	private Dictionary<int, int> needItemDict = new Dictionary<int, int>();

	/// <summary>
	/// 标志网络请求过程中不能点击。
	/// </summary>
	private bool isNetRequesting = false;
	#endregion
	#region 货币不足控件;

	//布局;
	private RectTransform costleft;
	//标题文字;
	private Text mCostInfoText;
	//描述文字;
	private Text costDescriptionText;
	//缺少货币类型图片;
	private Image costImage;
	//货币数量;
	private Text costText;
	//购买按钮背景图片;
	private Image costBtnChildImage;
	//钻石数量;
	private Text goldToDiamaond;

	#endregion
	#region 仓库仓库修复控件;

	//图片;
	private Image wrImage;
	//描述文字;
	private Text descriptText;
	//按钮图片;
	private Image wrBtnImage;
	//按钮文字;
	private Text wrBtnText;
	//标题文字;
	private Text wareInfoText;
	//按钮控件；
	private Transform wrBtn;
	//浮层动画控制;
	private floatCtrl mFloatCtrl;

	#endregion
	#region 删除订单控件;

	//标题文字;
	private Text mDeleteInfoText;
	//描述文字;
	private Text mDeleteDescriptionText;
	//按钮图片背景;
	private Image deleteYesBtn;
	//原始图片;
	private Sprite oriImage;

	#endregion

	#region 产品信息控件;

	//材料名称;
	private Text infoName;
	//材料来源;
	private Text infoCome;

	#endregion

	#region 友谊岛充值领取钻石;

	/// <summary>
	/// Root of the reward block inside the delete dialog; its active state tells deleteOrder which
	/// action the buttons perform: inactive means keep or discard an order, active means the
	/// OpenEnoughStuff variant.
	/// </summary>
	private GameObject fesObj;
	private Text fesDesText;
	private Text fesText;
	private Image fesImage;

	#endregion

	//信息界面物体(使用静态是因为，在登录时自动删除订单可能在任意面板已打开的情况下打开，在关闭任意面板后全部关闭);
	private static GameObject mMask;
	//产品信息物体;
	private static GameObject mMask1;

	#region 动画控制值

	//移动动画;
	private static UIAppearAnimation UIaa;
	//是否在打开;
	private bool isOpen = false;
	//是否已缓存游戏状态和多点触控状态;
	private bool isGameStateAndMultipleTouchCached;
	#endregion

	#endregion

	#region 控件名称;

	/// <summary>
	/// Each found component's name is compared with these entries in OnUGUIComponentInit, and the
	/// position in this list, not the name, selects the branch there, so reordering or inserting
	/// entries changes which control gets which handler. Position 15 is reached through
	/// Delete_LimitOrder_Const.
	/// </summary>
	public List<string> mFindNames = new List<string> {
			"stuffInfoText",//材料信息文本;
			"stuffClose",//材料关闭按钮;
			"stuffleft",//左侧布局;
			"stuffGameObject",//材料布局物体;
			"stuffBtn",//按钮;
			"stuffText",//钻石数量文字;
			"stuffNeedObj",//需求物体;
			"stuffNeedBtn",//需求控件;
			"hungryTextObj",//生成文字控制物体;
			"costleft",//货币左侧铺满;
			"costInfoText",//信息文字;
			"costDescriptionText",//描述文字;
			"costClose",//关闭按钮;
			"costImage",//物品图片;
			"costText",//消耗货币数量;
			"costButton",//购买按钮;
			"wrImage",//仓库修复按钮图片;
			"descriptText",//仓库修复按钮文字;
			"wrBtn",//仓库修复按钮（除了关闭按钮和确定按钮其它使用的面板中的按钮都是图片);
			"wrBtnImage",//仓库修复按钮图片;
			"wrBtnText",//仓库修复按钮文字;
			"wareInfoText",//仓库修复标题文字;
			"wareClose",//仓库修复关闭按钮;
			"deleteYes",//删除按钮;
			"deleteNo",//关闭按钮;
			"deleteInfoText",//删除标题;
			"deleteDescriptionText",//删除描述;
			"levelUpText",//提升界面;
			"levelUpInfoText",//提升描述;
			"levelText",//提升等级;
			"levelUpGameObject",//提升需求物品物体;
			"levelUpBtn",//提升按钮;
			"infoName",//信息名称;
			"infoCome",//信息来源;
			"Mask",//遮罩;
			"wareleft",//仓库布局物体;
			"stuffleft",//材料布局物体;
			"costleft",//货币布局物体;
			"deleteleft",//删除订单布局物体;
			"levelUpleft",//升级订单布局物体;
			"fesObj",//友谊岛得到钻石;
			"fesDes",//友谊岛得到钻石描述;
			"fesText",//友谊岛得到钻石数量;
			"fesImage",//钻石图片;
			"par"//父物体;
		};

	/// <summary>
	/// Hands mFindNames to the base class; the same list instance is returned, so edits to
	/// mFindNames show up here.
	/// </summary>
	protected override List<string> FindNames
	{
		get
		{
			return mFindNames;
		}
	}

	#endregion

	/// <summary>
	/// 当前购买的需求材料索引.
	/// </summary>
	private int currentIndex = 0;
	#region 材料不足参数信息;

	//生成点位置（可能是按钮位置，也有可能是货币不足弹窗位置）;
	private Transform oriTransform;
	//删除时点击的物体的位置(用于判断是删除限时订单还是物品订单);
	private Transform deleteTransform;
	//发送过来的数据(用于一个参数只能传一个数据值，不能修改传出去的数据值);
	private object oriData;
	//材料不足结构体;
	private infoStruct stuffNotEnoughStruct = new infoStruct();

	#endregion

	#region 货币不足参数信息;

	//货币不足结构体;
	private infoStruct costNotEnoughStruct = new infoStruct();

	#endregion

	#region 仓库仓库修复参数信息;

	/// <summary>
	/// Last RefreshWareUpOrRe payload: Id 0 is the warehouse upgrade and Id 1 a building repair,
	/// with infoList[0] the building id and PriceS the gold cost read by repaieOrDilatation.
	/// </summary>
	infoStruct wareAndRepairStruct = new infoStruct();

	#endregion

	//产品信息显示动画;
	private Tweener showInfAnimTweener;

	/// <summary>
	/// Called per found component; compares its GameObject name with mFindNames in order and stores
	/// the matching control or attaches click, press and release handlers. Layout panels get the
	/// empty nullFun handler, while the Mask gets CloseThisUI.
	/// </summary>
	protected override void OnUGUIComponentInit(FindComponent com)
	{
		// UIaa is static and shared with AnimationKill; it is re-read on every call, so it is set
		// once any component has been processed.
		UIaa = GetComponent<UIAppearAnimation>();
		if (com.CacheGameobject.name == mFindNames[0])
		{
			mStuffInfoText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[1])
		{
			com.GetListener().onClick = CloseThisUI;
		}
		else if (com.CacheGameobject.name == mFindNames[2])
		{
			// Stored so HandleEvent can widen this layout to the number of required items.
			mStuffLeft = com.GetCom<RectTransform>();
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[3])
		{
			mStuffGameObject = com.transform;
			// The arrays are resized to the real slot count, replacing the initial seven-element
			// arrays; in slot i, child 0 holds the icon and child 1 the count text.
			mStuffImage = new Image[mStuffGameObject.childCount];
			mText = new Text[mStuffGameObject.childCount];
			for (int index = 0; index < mStuffGameObject.childCount; index++)
			{
				//图片脚本;
				mStuffImage[index] = mStuffGameObject.GetChild(index).GetChild(0).GetComponent<Image>();
				//加监听;
				mStuffImage[index].GetComponent<FindComponent>().GetListener().onDown = openInfo;
				//加监听;
				mStuffImage[index].GetComponent<FindComponent>().GetListener().onUp = closeInfo;
				//取得文本脚本;
				mText[index] = mStuffGameObject.GetChild(index).GetChild(1).GetComponent<Text>();
			}
		}
		else if (com.CacheGameobject.name == mFindNames[4])
		{
			com.GetListener().onClick = stuffBtnFun;
			mStuffBtn = com.gameObject;
		}
		else if (com.CacheGameobject.name == mFindNames[5])
		{
			mStuffText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[6])
		{
			mStuffNeedGameObject = com.transform;
			// Each row: child 0 icon, child 1 owned/required text, child 2 buy button whose child
			// 0 is the price icon with the price text under it, child 3 the tick; addFun appends
			// these to parallel lists so list position equals row index.
			for (int index = 0; index < mStuffNeedGameObject.transform.childCount; index++)
			{
				//添加事件监听;
				addFun(mStuffNeedGameObject.GetChild(index).GetChild(0).GetComponent<Image>(),
						mStuffNeedGameObject.GetChild(index).GetChild(2).GetChild(0).GetComponent<Image>(),
					mStuffNeedGameObject.GetChild(index).GetChild(3).GetComponent<Image>(),
						mStuffNeedGameObject.GetChild(index).GetChild(1).GetComponent<Text>(),
						mStuffNeedGameObject.GetChild(index).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>(),
						mStuffNeedGameObject.GetChild(index).GetChild(2).GetComponent<Button>(), index);
			}
		}
		else if (com.CacheGameobject.name == mFindNames[7])
		{
			mStuffNeedBtn = com.YKButton;
			// enoughStuff acts only while this button is interactable, which HandleEvent and
			// BuyNeedStuffCallBack set from the owned and required counts.
			com.GetListener().onClick = enoughStuff;
		}
		else if (com.CacheGameobject.name == mFindNames[8])
		{
			mFloatCtrl = com.GetCom<floatCtrl>();
		}
		else if (com.CacheGameobject.name == mFindNames[9])
		{
			costleft = com.GetCom<RectTransform>();
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[10])
		{
			mCostInfoText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[11])
		{
			costDescriptionText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[12])
		{
			com.GetListener().onClick = CloseThisUI;
		}
		else if (com.CacheGameobject.name == mFindNames[13])
		{
			costImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[14])
		{
			costText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[Delete_LimitOrder_Const])
		{
			// Child 0 of the cost button is the image HandleEvent swaps per currency type, and the
			// text under it is cleared there.
			com.GetListener().onClick = toBuyShopPanel;
			costBtnChildImage = com.transform.GetChild(0).GetComponent<Image>();
			goldToDiamaond = costBtnChildImage.transform.GetChild(0).GetComponent<Text>();
		}
		else if (com.CacheGameobject.name == mFindNames[16])
		{
			wrImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[17])
		{
			descriptText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[18])
		{
			com.GetListener().onClick = repaieOrDilatation;
			// Kept so the gold deduction in repaieOrDilatation can start its float effect at the
			// button.
			wrBtn = com.CacheTransform;
		}
		else if (com.CacheGameobject.name == mFindNames[19])
		{
			wrBtnImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[20])
		{
			wrBtnText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[21])
		{
			wareInfoText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[22])
		{
			com.GetListener().onClick = CloseThisUI;
		}
		else if (com.CacheGameobject.name == mFindNames[23])
		{
			com.GetListener().onClick = deleteOrder;
			deleteYesBtn = com.transform.GetChild(0).GetComponent<Image>();
			// The starting sprite is saved because OpenEnoughStuff replaces it and
			// OpenDeletePannel puts it back.
			oriImage = deleteYesBtn.sprite;
		}
		else if (com.CacheGameobject.name == mFindNames[24])
		{
			// Yes and no share deleteOrder, which tells them apart by sibling index; index 1 means
			// confirm.
			com.GetListener().onClick = deleteOrder;
		}
		else if (com.CacheGameobject.name == mFindNames[25])
		{
			mDeleteInfoText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[26])
		{
			mDeleteDescriptionText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[32])
		{
			infoName = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[33])
		{
			infoCome = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[34])
		{
			// Clicking the dim mask closes the top dialog.
			com.GetListener().onClick = CloseThisUI;
			mMask = com.gameObject;
			// The last child is the input blocker shown during tweens; it is stored statically so
			// AnimationKill can hide it, and its own click handler is empty.
			mMask1 = this.transform.GetChild(transform.childCount - 1).gameObject;
			this.transform.GetChild(transform.childCount - 1).GetComponent<FindComponent>().GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[35])
		{
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[36])
		{
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[37])
		{
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[38])
		{
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[39])
		{
			com.GetListener().onClick = nullFun;
		}
		else if (com.CacheGameobject.name == mFindNames[40])
		{
			fesObj = com.CacheGameobject;
		}
		else if (com.CacheGameobject.name == mFindNames[41])
		{
			fesDesText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[42])
		{
			fesText = com.YKText;
		}
		else if (com.CacheGameobject.name == mFindNames[43])
		{
			fesImage = com.YKImage;
		}
		else if (com.CacheGameobject.name == mFindNames[44])
		{

		}
	}

	/// <summary>
	/// Plaies the delete animation.
	/// </summary>
	/// <param name="deleteList">Delete list.</param>
	private void PlayDeleteAnimation(List<DeleteMessage> deleteList, Vector3 position)
	{
		// Only the first entry decides the sound; an empty list throws here because index 0 is
		// read unconditionally.
		int stuffID = deleteList[0].stuffID;
		if (stuffID == int.Parse("150017")|| stuffID == int.Parse("150016") || stuffID == int.Parse("150027"))
		{
            SoundMgr.Instance.PlaySound("PayDiamond");
		}
		// mFloatCtrl plays the removal effect from the given position.
		mFloatCtrl.PlayDeleteAnimation(deleteList, position);
	}

	/// <summary>
	/// 删除动画的控制方法(为了防止退到主页面时动画还继续播放);
	/// </summary>
	public static void AnimationKill()
	{
		//把动画隐藏;
		for (int i = 0; i < UIaa.Tagerttransform.Length; i++)
		{
			// Hides every tween target at once without animation, then the masks, then empties the
			// static stack so the next open starts fresh; relies on UIaa already being set by
			// OnUGUIComponentInit.
			UIaa.Tagerttransform[i].gameObject.SetActive(false);
		}
		//将遮罩隐藏;

		if (mMask != null)
		{
			mMask.SetActive(false);
		}
		if (mMask1 != null)
		{
			mMask1.SetActive(false);
		}

		//将打开记录清空;
		openPanelIndex.Clear();
	}
	/// <summary>
	/// 判断置空判断材料不足面板的按钮状态.
	/// </summary>
	public void nullFun(GameObject go) { }
	protected override void OnCreate()
	{
		// Every id registered here is also removed in OnDestroy, which uses the same list.
		UIEventManger.Instance.AttachEventNode(this);
		AttachEventListener(new ushort[]
			{
				EventTypeEnum.OpenShowAnimation.ExIntValue(),
				EventTypeEnum.OpenPanelInfo.ExIntValue(),
				EventTypeEnum.OpenCostPanel.ExIntValue(),
				EventTypeEnum.KillShowAnimation.ExIntValue(),
				EventTypeEnum.RefreshWareUpOrRe.ExIntValue(),
				EventTypeEnum.OpenDeletePannel.ExIntValue(),
				EventTypeEnum.OpenInfoPanel.ExIntValue(),
				EventTypeEnum.CloseAllPower.ExIntValue(),
				EventTypeEnum.ClearOpenPanel.ExIntValue(),
				EventTypeEnum.ExitPanelInfo.ExIntValue(),
				EventTypeEnum.RefreshPanelInfoButton.ExIntValue(),
				EventTypeEnum.EnoughStuffContinue.ExIntValue(),
				EventTypeEnum.FriendDestroyBuilding_Stuff.ExIntValue()
			}, this);

        // Removed again in OnDestroy; otherwise the static event would keep calling into a
        // destroyed component.
        GamePlayerModel.Event_PlayerDataDecrease += PlayDeleteAnimation;
    }

	protected override void OnShow(object param1)
	{
		// The open sound plays only when no parameter is passed.
		if (param1 == null)
		{
            SoundMgr.Instance.PlaySound("UI_open");
		}
	}
	protected override void OnHide(object param1)
	{

	}

	protected override void OnDestroy()
	{
		DetachEventListener(new ushort[]
			{
				EventTypeEnum.RefreshWareUpOrRe.ExIntValue(),
				EventTypeEnum.OpenShowAnimation.ExIntValue(),
				EventTypeEnum.OpenPanelInfo.ExIntValue(),
				EventTypeEnum.OpenCostPanel.ExIntValue(),
				EventTypeEnum.KillShowAnimation.ExIntValue(),
				EventTypeEnum.OpenDeletePannel.ExIntValue(),
				EventTypeEnum.OpenInfoPanel.ExIntValue(),
				EventTypeEnum.CloseAllPower.ExIntValue(),
				EventTypeEnum.ClearOpenPanel.ExIntValue(),
				EventTypeEnum.ExitPanelInfo.ExIntValue(),
				EventTypeEnum.RefreshPanelInfoButton.ExIntValue(),
				EventTypeEnum.EnoughStuffContinue.ExIntValue(),
				EventTypeEnum.FriendDestroyBuilding_Stuff.ExIntValue()

			}, this);

		// The manager can already be gone during teardown, hence the null check before detaching.
		if (UIEventManger.Instance != null)
		{
			UIEventManger.Instance.DetachEventNode(this);
		}

		GamePlayerModel.Event_PlayerDataDecrease -= PlayDeleteAnimation;
	}

	private void CloseThisUI(GameObject go)
	{
		// Closing is refused while a diamond purchase is pending; BuyNeedStuffCallBack resets the
		// flag.
		if (isNetRequesting)
		{
			return;
		}

		// isOpen stays true for the whole length of any open or close tween, so a second close
		// during one is dropped.
		if (isOpen)//正在关闭时不重复执行动画;
			return;

        SoundMgr.Instance.PlayOneShot("UI_close", 1);

		isOpen = true;
		// The blocker stays up until OnComplete hides it.
		transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);

		if (TutorialModel.CurrentIndex == TutorialModel.Index_WaitForLevelUpInFarm
            || TutorialModel.CurrentIndex == TutorialModel.Index_WaitForLevelUpInFactory)
        {
			TutorialModel.NextStep(TutorialSection.Limit);//完成提升等级的步骤;
		}

		if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipProduce)
		{
			TutorialModel.SetStep(TutorialModel.Index_IntroPrimaryOrder1, TutorialSection.Limit);//进入订单引导环节;
		}

		// go is null when called from code and non-null when the close button or mask was clicked,
		// so only a user dismissal steps this tutorial section back.
		if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_RepairOrderPort
		   && go != null)
		{
			TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);//设置回仓库订单步骤;
		}

		if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
		{
			TutorialModel.ShowCurrentStep(TutorialSection.IntermediateOrder);
		}

		if (UIMgr.Instance.GetCurrentOpenedUI().UIName == "PanelInfoFloatUICtrl")//信息浮层界面揭开;
		{
			if (TutorialModel.CurrentIndex != TutorialModel.Index_CheckField && TutorialModel.CurrentIndex != TutorialModel.Index_IntroPrimaryOrder1)
			{
				TutorialUICtrl.Instance.CheckToShowTutorial();
			}
		}

		if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) == TutorialModel.Index_ConfirmBuildWildFlowers)
		{
			TutorialModel.SetStep(TutorialModel.Index_OpenBuildingShopForDecoration, TutorialSection.ExtendPlantField);//设置回购买物品界面;
		}


		// Shrinks the dialog on top of the stack; the stack must not be empty here, since reading
		// its last element would throw.
		UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, openPanelIndex[openPanelIndex.Count - 1]).OnComplete(() =>
        {
            // If this was the only open dialog, the dim backdrop is hidden too.
            if (openPanelIndex.Count - 1 == 0)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }

            // Value v lives at child v + 2, so the material dialog (1) is child 3; the entry is
            // popped only when the tween ends, so the stack keeps it for the whole close.
            transform.GetChild(openPanelIndex[openPanelIndex.Count - 1] + 2).gameObject.SetActive(false);
            openPanelIndex.RemoveAt(openPanelIndex.Count - 1);

            transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
            isOpen = false;

        }).OnUpdate(() =>
        {
            if (openPanelIndex.Count - 1 == 0)
            {
                // Backdrop alpha follows the shrinking scale, capped at 170/255: scale 0.5 gives
                // alpha 0.5, scale 1 gives about 0.67.
                transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));
            }
        })
			   .OnStart(() =>
				{
					// ShowGuideGift is raised only when the last dialog starts closing and the
					// current UI is not PrimaryOrderUI.
					if (openPanelIndex.Count - 1 == 0 && !UIMgr.Instance.GetCurrentOpenedUIName().Equals("PrimaryOrderUI"))
					{
						PlayerDate.Instance.SendEvent((ushort)EventTypeEnum.ShowGuideGift.ExIntValue());
					}
				});
	}
	public void stuffBtnFun(GameObject go)
	{
		// Id 2 means the materials already suffice, so the button only closes; any other Id pays
		// the diamond price to cover the shortfall.
		if (stuffNotEnoughStruct.Id != 2)
		{
            SoundMgr.Instance.PlayOneShot("UI_tap", 1);
            if (GamePlayerModel.UserData.Diamond >= stuffNotEnoughStruct.PriceS)
			{
                // Deducts PriceS diamonds, with the float effect starting at the button.
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -stuffNotEnoughStruct.PriceS, mStuffBtn.transform.position);

				if (stuffNotEnoughStruct.infoList != null)
				{
					// infoList holds groups of four ints: item id, owned, required, shortfall.
					// Each item takes the required amount when enough is owned, otherwise
					// everything owned; e.g. owned 3 and required 5 removes 3, and the diamonds
					// cover the other 2.
					for (int i = 0; i < stuffNotEnoughStruct.infoList.Count; i += 4)
					{
						//可使用材料足够，扣除需求数量;
						if (stuffNotEnoughStruct.infoList[i + 1] >= stuffNotEnoughStruct.infoList[i + 2])
						{
							WarehouseModel.RemoveItem(stuffNotEnoughStruct.infoList[i], stuffNotEnoughStruct.infoList[i + 2]);
						}
						//可使用的材料小于需求材料;
						else
						{
							//可使用材料为0也不做操作;
							if (stuffNotEnoughStruct.infoList[i + 1] > 0)
							{
								WarehouseModel.RemoveItem(stuffNotEnoughStruct.infoList[i], stuffNotEnoughStruct.infoList[i + 1]);
							}
						}
					}
				}
				//发送事件关闭界面;
				SendEvent(EventTypeEnum.ClearOpenPanel.ExIntValue());
				//发送事件;
				UIEventManger.Instance.SendEvent(EventTypeEnum.EnoughStuffContinue.ExIntValue(), oriData, oriTransform);
			}
			else
			{
				// Not enough diamonds: opens the currency dialog with Id 1 and the full price,
				// stacked above this one.
				infoStruct info = new infoStruct(null, 1, transform, stuffNotEnoughStruct.PriceS);
				UIEventManger.Instance.SendEvent(EventTypeEnum.OpenCostPanel.ExIntValue(), info);
			}
		}
		else
		{
			CloseThisUI(null);
		}
	}

	/// <summary>
	/// 购买需要材料的方法.
	/// </summary>
	public void buyNeedStuff(int index)
	{
		//如果需求材料并不不充足;
		if (!mNeedStuffText[index].isActiveAndEnabled)
		{
			// HandleEvent disables the price text for item 150027 and, when it is short, 150016,
			// so those rows take this branch: 150016 opens the currency dialog with Id 0, any
			// other item leaves for the shop.
			switch (mNeedImage[index].sprite.name)
			{
			case "150016":
				// The amount passed is the required count, slot 2 of the group.
				infoStruct info = new infoStruct(null, 0, transform, Mathf.Abs(stuffNotEnoughStruct.infoList[index * 4 + 2]));
				UIEventManger.Instance.SendEvent(EventTypeEnum.OpenCostPanel.ExIntValue(), info);
				break;
			default:
				toShopPanel();
				break;
			}
      
		}
		else
		{
			// A second tap while a request is pending is ignored.
			if (isNetRequesting)
			{
				return;
			}

			// Cost is the table diamond price times the shortfall; e.g. price 4 and shortfall 3
			// costs 12.
			int diamonds = TableMgr.Instance.GetProductinInfoById(stuffNotEnoughStruct.infoList[index * 4]).diamondPrices *
			              stuffNotEnoughStruct.infoList[index * 4 + 3];
            if (GamePlayerModel.UserData.Diamond >= diamonds)
			{
                // currentIndex tells BuyNeedStuffCallBack which row the reply belongs to, so only
                // one request may be in flight at a time.
                currentIndex = index;
				int itemID = int.Parse(mNeedImage[index].sprite.name);

				// needItemDict holds only short items, keyed by id; HandleEvent shows a buy button
				// only on short rows, so a lookup here finds its entry.
				int count = needItemDict[itemID];

				isNetRequesting = true;

				NetMgr.Client_Request_Buy_Prop_Used_Diamond(itemID, count, BuyNeedStuffCallBack);
			}
			else
			{
				// Opens the diamond-shortfall dialog with the computed cost.
				infoStruct info = new infoStruct(null, 1, transform, diamonds);
				UIEventManger.Instance.SendEvent(EventTypeEnum.OpenCostPanel.ExIntValue(), info);
			}
		}
        // The early return above skips this tap sound.
        SoundMgr.Instance.PlayOneShot("UI_tap", 1);
    }

	private void BuyNeedStuffCallBack(int cmd, object obj, bool isSucceed)
	{

		if (isSucceed)
		{

			// Recomputes the same cost as buyNeedStuff from the stored row and deducts it locally
			// only after the server reported success.
			int diamonds = TableMgr.Instance.GetProductinInfoById(stuffNotEnoughStruct.infoList[currentIndex * 4]).diamondPrices *
			               stuffNotEnoughStruct.infoList[currentIndex * 4 + 3];
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -diamonds, mStuffNeedGameObject.GetChild(currentIndex).GetChild(2).transform.position);

			int itemID = stuffNotEnoughStruct.infoList[currentIndex * 4];
			int count = stuffNotEnoughStruct.infoList[currentIndex * 4 + 3];
			// The bought shortfall goes into the warehouse before its count is read back.
			WarehouseModel.AddItem(itemID, count);


			int itemCount = WarehouseModel.GetItemCount(itemID);

			//修正材料数量;
			stuffNotEnoughStruct.infoList[currentIndex * 4 + 1] = itemCount;

			mNeedText[currentIndex].text = itemCount + "/" + itemCount;

			//购买；
			duiGou[currentIndex].enabled = true;
			duiGou[currentIndex].gameObject.SetActive(true);
			mNeedStuffBtn[currentIndex].gameObject.SetActive(false);

			bool isEnoughStuff = true;

			// The confirm button is enabled only when every group has owned at least equal to
			// required.
			for (int index = 0; index < stuffNotEnoughStruct.infoList.Count; index += 4)
			{
				if (stuffNotEnoughStruct.infoList[index + 1] < stuffNotEnoughStruct.infoList[index + 2])
				{
					isEnoughStuff = false;
				}
			}

			if (isEnoughStuff)
			{
				mStuffNeedBtn.interactable = true;
				mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
            }
			else
			{
				mStuffNeedBtn.interactable = false;
				mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
            }

			// Records the spend under ExpendDiamondType.SpecialStuff.
			TDGAModel.ExpendDiamondConsume(diamonds, ExpendDiamondType.SpecialStuff);
		}

		// Reset on failure too, so a failed request does not lock the dialog.
		isNetRequesting = false;
	}

	/// <summary>
	/// 材料足够按钮点击.
	/// </summary>
	public void enoughStuff(GameObject go)
	{

		// oriData is set only when OpenPanelInfo received a second parameter, and it is cleared
		// by later opens that pass none.
		if (oriData != null)
		{
			// Acts only when every requirement is met, then forwards oriData so the requester can
			// continue; e.g. the transform passed by repaieOrDilatation leads HandleEvent to
			// request the warehouse upgrade.
			if (mStuffNeedBtn.interactable)
			{
				EntranceSceneCtrl.Instance.SendEvent(EventTypeEnum.EnoughStuffContinue.ExIntValue(), oriData);
				SoundMgr.Instance.PlaySound("UI_tap");
				CloseThisUI(null);	
			}
		}
        else
        {
            // Without oriData the button only plays the tap sound.
            SoundMgr.Instance.PlayOneShot("UI_tap", 1);
        } 
	}
	private void toBuyShopPanel(GameObject go)
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1);
		// Pops and closes every open dialog before switching screens.
		SendEvent(EventTypeEnum.ClearOpenPanel.ExIntValue());
		// The shop receives child 1 of this object and the currency Id; Id 0 or 1 opens the shop,
		// Id 3 opens DailyTaskUI, and Id 2 opens nothing after the close.
		object[] date = new object[] { transform.GetChild(1), costNotEnoughStruct.Id };
		if (costNotEnoughStruct.Id <= 1)
		{
			UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), date);
		}
		else if (costNotEnoughStruct.Id == 3)
		{
			UIMgr.Instance.ShowUI("DailyTaskUI", typeof(DailyTaskUI));
		}
	}
	/// <summary>
	/// 仓库升级或修复时点击的事件.
	/// </summary>
	public void repaieOrDilatation(GameObject go)
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1);
		// Id 0 upgrades the warehouse, Id 1 pays gold to repair a building.
		switch (wareAndRepairStruct.Id)
		{
		//Index0:扩建仓库;
		case 0:
			//当等级为仓库最高等级时不再显示扩建界面;
			if (WarehouseModel.Level == TableMgr.Instance.GetWarehouseLevelUpListLenth())
			{
				// At the last level in the table no requirement dialog is shown.
				CloseThisUI(null);
				return;
			}
			else
			{
				//关闭界面;
				int index = openPanelIndex.Count - 1;
				// The warehouse dialog is hidden without a tween and removed from the stack before
				// the material dialog goes on top.
				transform.GetChild(openPanelIndex[index] + 2).gameObject.SetActive(false);
				openPanelIndex.RemoveAt(index);
				//此处给出仓库材料需求;
				int[] info = TableMgr.Instance.GetWarehouseUpgradeRequireItems(WarehouseModel.Level);

				// Builds the four-int groups used throughout this class: id, owned, required,
				// shortfall; e.g. table pair (7, 5) with 3 owned adds 7, 3, 5, 2, and a surplus
				// gives a negative shortfall.
				List<int> list = new List<int>();
				//这里加入需求物品id、仓库已有，需求数量，还差数量;
				for (int i = 0; i < info.Length; i += 2)
				{
					int countNeed = info[i + 1] - WarehouseModel.GetItemCount(info[i]);
					list.Add(info[i]);
					list.Add(WarehouseModel.GetItemCount(info[i]));
					list.Add(info[i + 1]);
					list.Add(countNeed);
				}

				infoStruct info1 = new infoStruct(list, 1, transform, 0);
				// Passing this transform as the second parameter makes it oriData, so the later
				// EnoughStuffContinue carries it back to HandleEvent, which then sends the upgrade
				// request.
				UIEventManger.Instance.SendEvent(EventTypeEnum.OpenPanelInfo.ExIntValue(), info1, transform);
			}

			break;
		//Index1:建筑物修复;
		case 1:
            if (GamePlayerModel.UserData.Gold >= wareAndRepairStruct.PriceS)
            {
                // The dialog starts closing before the gold is taken.
                CloseThisUI(null);

                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -wareAndRepairStruct.PriceS,wrBtn.transform.position);
                // FriendDestroyBuilding receives the whole struct, including the building id in
                // infoList[0].
                UIEventManger.Instance.SendEvent(EventTypeEnum.FriendDestroyBuilding.ExIntValue(), wareAndRepairStruct);
			}
			else
			{
				// Not enough gold: currency dialog with Id 0 for the price.
				infoStruct info = new infoStruct(null, 0, transform, wareAndRepairStruct.PriceS);
				UIEventManger.Instance.SendEvent(EventTypeEnum.OpenCostPanel.ExIntValue(), info);
			}
			break;
		}
		SoundMgr.Instance.PlayOneShot("UI_tap", 1);
    }

	private void deleteOrder(GameObject go)
	{
		// Starts the close tween first; the events below are sent at once, not after the tween.
		CloseThisUI(null);
		//是限时订单;
		if (!fesObj.activeSelf)
		{
			// In the order variant sibling 1 discards and the other button keeps; the bool in
			// DeleteSelf says which was chosen.
			if (go.transform.GetSiblingIndex() == 1)
			{
				//发送事件丢弃限时订单;
				UIEventManger.Instance.SendEvent(EventTypeEnum.DeleteSelf.ExIntValue(), deleteTransform, true);
			}
			else
			{
				//不丢弃限时订单;
				UIEventManger.Instance.SendEvent(EventTypeEnum.DeleteSelf.ExIntValue(), deleteTransform, false);
			}
		}
		else
		{
			// In the reward variant only sibling 1 does anything: it opens PrimaryOrderUI.
			if (go.transform.GetSiblingIndex() == 1)
			{
                UIMgr.Instance.ShowUI("PrimaryOrderUI", typeof(PrimaryOrderUICtrl),true);
			}
		}
        SoundMgr.Instance.PlayOneShot("UI_tap", 1);
    }
	/// <summary>
	/// 转到商店面板.
	/// </summary>
	private void toShopPanel()
	{
		// Same close as CloseThisUI but without the blocker, tutorial steps or purchase check.
		if (isOpen)//正在关闭时不重复执行动画;
			return;

		isOpen = true;

		// The shop opens after a delay of 0.3 times the top stack value, e.g. value 1 gives 0.3.
		float totleTime = openPanelIndex[openPanelIndex.Count - 1];
		UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, openPanelIndex[openPanelIndex.Count - 1])
			.OnComplete(() =>
			{
				if (openPanelIndex.Count - 1 == 0)
				{
					transform.GetChild(0).gameObject.SetActive(false);
				}
				transform.GetChild(openPanelIndex[openPanelIndex.Count - 1] + 2).gameObject.SetActive(false);
				openPanelIndex.RemoveAt(openPanelIndex.Count - 1);

				isOpen = false;

			})
			.OnUpdate(() =>
			{
				if (openPanelIndex.Count - 1 == 0)
				{
					transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));
				}
			})
				.OnStart(() =>
				{
					Timer.AddDelayFunc(totleTime * 0.3f, () =>
					{
						UIMgr.Instance.ShowUI("PanelTheShopUICtrl", typeof(PanelTheShopUICtrl), true);
					}, true);
                    SoundMgr.Instance.PlaySound("UI_close");

                });
	}
	/// <summary>
	/// 开启产品信息界面.
	/// </summary>
	private void openInfo(GameObject go)
	{
        //判断是否为秘密任务中得到的材料,若为秘密任务中的材料则不显示材料的信息
        if (GameData.IsPlayerDataReward(int.Parse(go.GetComponent<Image>().sprite.name)))
            return;
       
		// Sprite names are parsed as product ids; the bubble is placed at the pressed icon.
		UIEventManger.Instance.SendEvent(EventTypeEnum.OpenInfoPanel.ExIntValue(), TableMgr.Instance.GetProductinInfoById(int.Parse(go.GetComponent<Image>().sprite.name)), go.transform.position);

	}
	/// <summary>
	/// 关闭产品信息界面.
	/// </summary>
	private void closeInfo(GameObject go)
	{
		// A null product tells HandleEvent to shrink and hide the bubble.
		UIEventManger.Instance.SendEvent(EventTypeEnum.OpenInfoPanel.ExIntValue(), null, transform);
	}
	void Update()
	{
		#region 产品信息界面关闭情况;
		//单指触摸关闭;
		if (Input.GetMouseButtonUp(0))
		{
			// Any release of the primary button or touch hides the product bubble if it is
			// showing; Tagerttransform[5] is that bubble.
			if (UIaa.Tagerttransform[5].gameObject.activeSelf)
			{
				UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 5);
			}
		}

		#endregion
		#region 遮罩的显示检测
		// mMask is read without a null check, so the Mask component must be found before the first
		// Update; the cache flag makes the save happen once per show and the restore once per
		// hide.
		if (mMask.activeInHierarchy)
		{
			if (!isGameStateAndMultipleTouchCached)
			{
				gameStateBeforeOpen = GameData.GameState;
				multiTouchEnabledBeforeOpen = Input.multiTouchEnabled;
				isGameStateAndMultipleTouchCached = true;

				//设置全局GameState
				GameData.GameState = GameState.OpenUI;
				Input.multiTouchEnabled = false;
			}
		}
		else
		{
			if (isGameStateAndMultipleTouchCached)
			{
				isGameStateAndMultipleTouchCached = false;
				GameData.GameState = gameStateBeforeOpen;
				Input.multiTouchEnabled = multiTouchEnabledBeforeOpen;
			}
		}
		#endregion

	}
	/// <summary>
	/// 记录打开面板的索引.
	/// </summary>
	private static List<int> openPanelIndex = new List<int>();
	/// <summary>
	/// 添加事件监听.
	/// </summary>
	private void addFun(Image m1, Image m2, Image m3, Text t1, Text t2, Button b1, int index)
	{
		//添加事件监听;
		m1.GetComponent<FindComponent>().GetListener().onDown = openInfo;
		// The release handler closes the bubble opened on press.
		m1.GetComponent<FindComponent>().GetListener().onUp = closeInfo;
		mNeedImage.Add(m1);
		mNeedStuffImage.Add(m2);
		duiGou.Add(m3);
		mNeedText.Add(t1);
		mNeedStuffText.Add(t2);
		mNeedStuffBtn.Add(b1);
		// index is a parameter, so each lambda keeps its own row number.
		b1.onClick.AddListener(() =>
				{
					buyNeedStuff(index);
				});
		// Clicks through the FindComponent listener do nothing; the Button's onClick above does
		// the buying.
		b1.GetComponent<FindComponent>().GetListener().onClick = nullFun;
	}

	/// <summary>
	/// Dispatches on event id; every path returns false, and most opening cases refuse to run while
	/// a tween is playing.
	/// </summary>
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch (id)
		{
		#region 打开得到材料动画;
		case (ushort)EventTypeEnum.OpenShowAnimation:
			// Float effects are skipped on the home page and in PanelFriendMainUI; param2 is
			// either a target position or a start/end pair, and any other type plays nothing.
			if (!UIMgr.Instance.IsInHomePage() && UIMgr.Instance.GetCurrentOpenedUIName() != "PanelFriendMainUI")
			{
				if (param2.GetType() == typeof(Vector3))
				{
					mFloatCtrl.PlayAnimate((string)param1, (Vector3)param2);
				}
				else if (param2.GetType() == typeof(PositionStruct))
				{
					PositionStruct p = (PositionStruct)param2;
					mFloatCtrl.PlayAnimate((string)param1, p.startPos, p.endPos);
				}
			}
			break;
		#endregion
		#region 打开材料不足;
		case (ushort)EventTypeEnum.OpenPanelInfo:
			// Returns false while another tween runs.
			if (isOpen)//正在关闭时不重复执行动画;
				return false;
			//如果有生成点则赋值，没有则为null，为了保证调用时的一致性;
			if (param2 != null)
			{
				// oriData is cleared below when param2 is null.
				oriData = param2;
			}
			else
			{
				oriData = null;
			}
			// The caller's infoStruct is kept for the buttons, which read and update its infoList
			// later.
			stuffNotEnoughStruct = (infoStruct)param1;
			oriTransform = stuffNotEnoughStruct.Sendtranfrom;
			// Pushes the material dialog, value 1.
			openPanelIndex.Add(1);

			//关闭其它界面;
			for (int index = 1; index < transform.GetChild(3).childCount; index++)
			{
				// Inside child 3, child Id + 1 is the section for this Id and the others are
				// hidden; child 0 is never touched.
				if (index != stuffNotEnoughStruct.Id + 1)
				{
					transform.GetChild(3).GetChild(index).gameObject.SetActive(false);
				}
				else
				{
					transform.GetChild(3).GetChild(index).gameObject.SetActive(true);
				}
			}
			//材料充足;
			if (stuffNotEnoughStruct.Id == 2)
			{
				// Id 2 also turns on child 1, the Id 0 section, so both show.
				transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
			}

			transform.GetChild(3).gameObject.SetActive(true);

			isOpen = true;
			transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
			// Scale-in tween: the backdrop appears on start, its alpha follows the scale, and the
			// blocker and isOpen are cleared on complete.
			UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, openPanelIndex[openPanelIndex.Count - 1])
				.OnUpdate(() =>
       {
           transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));
       }).OnComplete(() =>
		   {
			   isOpen = false;
			   transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);


		   })
				.OnStart(() =>
				{
					transform.GetChild(0).gameObject.SetActive(true);
				});

			switch (stuffNotEnoughStruct.Id)
			{
			//原材料需求;
			case 0:

				// Width grows 110 per item above three, clamped to 586..916; 5 items gives 586 +
				// 220 = 806, and 7 items would give 1026, clamped to 916.
				mStuffLeft.sizeDelta = new Vector2(Mathf.Clamp(586 + (stuffNotEnoughStruct.infoList.Count / 4 - 3) * 110, 586, 916), mStuffLeft.sizeDelta.y);

				mStuffText.text = stuffNotEnoughStruct.PriceS.ToString();
			    mStuffInfoText.text = TableMgr.GetLanguageValue(289);
				// Slots are cleared first, then one is shown only when its group's shortfall is
				// positive.
				for (int index = 0; index < mStuffGameObject.childCount; index++)
				{
					mStuffGameObject.GetChild(index).gameObject.SetActive(false);
				}
				for (int index = 0; index < stuffNotEnoughStruct.infoList.Count; index += 4)
				{
					//小于0时不显示;
					if (stuffNotEnoughStruct.infoList[index + 3] > 0)
					{
						// Slot positions follow list positions, so a satisfied item leaves a
						// hidden gap rather than shifting the rest.
						mStuffImage[index / 4].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(stuffNotEnoughStruct.infoList[index].ToString());
						mText[index / 4].text = stuffNotEnoughStruct.infoList[index + 3].ToString();
						mStuffImage[index / 4].SetNativeSize();
						mStuffGameObject.GetChild(index / 4).gameObject.SetActive(true);
					}
				}
				// Child 0 of the button shows for this Id and child 1 for Id 2.
				mStuffBtn.transform.GetChild(0).gameObject.SetActive(true);
				mStuffBtn.transform.GetChild(1).gameObject.SetActive(false);
				break;
			//材料升级需求;
			case 1:
				// Cleared so ids from an earlier open do not stay; Add below throws on a repeated
				// id, so each id may appear once in infoList.
				needItemDict.Clear();
				// 186 per item above two, clamped to 510..1254; 4 items gives 882.
				mStuffLeft.sizeDelta = new Vector2(Mathf.Clamp(510 + (stuffNotEnoughStruct.infoList.Count / 4 - 2) * 186, 510, 1254), mStuffLeft.sizeDelta.y);

				bool isNotEnough = false;
				mStuffInfoText.text = TableMgr.GetLanguageValue(295);
				for (int index = 0; index < stuffNotEnoughStruct.infoList.Count; index += 4)
				{
					mNeedImage[index / 4].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(stuffNotEnoughStruct.infoList[index].ToString());
					mNeedImage[index / 4].SetNativeSize();

					if (stuffNotEnoughStruct.infoList[index + 3] <= 0)
					{
						// Satisfied row: plain owned/required and the tick.
						mNeedText[index / 4].text = stuffNotEnoughStruct.infoList[index + 1] + "/" + stuffNotEnoughStruct.infoList[index + 2];

						duiGou[index / 4].gameObject.SetActive(true);
						mNeedStuffBtn[index / 4].gameObject.SetActive(false);
					}
					else
					{
						isNotEnough = true;
						// Short row: owned in red, and the id with its shortfall recorded for
						// buyNeedStuff.
						mNeedText[index / 4].text = "<color=#ff0000ff>" + stuffNotEnoughStruct.infoList[index + 1] + "</color>" + "/" + stuffNotEnoughStruct.infoList[index + 2];
						needItemDict.Add(stuffNotEnoughStruct.infoList[index], stuffNotEnoughStruct.infoList[index + 3]);
						duiGou[index / 4].gameObject.SetActive(false);
						mNeedStuffBtn[index / 4].gameObject.SetActive(true);
					}

					if (stuffNotEnoughStruct.infoList[index] == 150027)
					{
						// Disabling this text sends taps on this row to the non-purchase branch of
						// buyNeedStuff.
						mNeedStuffText[index / 4].enabled = false;
						mNeedStuffImage[index / 4].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_plus_icon_small");
						mNeedStuffImage[index / 4].SetNativeSize();
						mNeedStuffImage[index / 4].transform.localPosition = Vector3.zero;
					}
					else if (stuffNotEnoughStruct.infoList[index] == 150016)
					{
						if (stuffNotEnoughStruct.infoList[index + 3] > 0)
						{
							mNeedStuffText[index / 4].enabled = false;
							mNeedStuffImage[index / 4].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_plus_icon_small");
							mNeedStuffImage[index / 4].SetNativeSize();
							mNeedStuffImage[index / 4].transform.localPosition = Vector3.zero;
						}
					}
					else
					{
						//材料不足需计算钻石数量;
						if (stuffNotEnoughStruct.infoList[index + 3] > 0)
						{
							mNeedStuffText[index / 4].enabled = true;
							// Shown price is shortfall times the table diamond price; the icon
							// moves left by 14.6 plus 4 per digit, so "12" puts it at -22.6.
							mNeedStuffText[index / 4].text = (stuffNotEnoughStruct.infoList[index + 3] *
								TableMgr.Instance.GetProductinInfoById(stuffNotEnoughStruct.infoList[index]).diamondPrices).ToString();
							mNeedStuffImage[index / 4].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
							mNeedStuffImage[index / 4].SetNativeSize();
							mNeedStuffImage[index / 4].transform.localPosition = -14.6f * Vector3.right - (mNeedStuffText[index / 4].text.Length * 4) * Vector3.right;
						}
					}
				}

				for (int index = 0; index < mStuffNeedGameObject.childCount; index++)
				{
					// Rows beyond the item count are hidden.
					if (index < stuffNotEnoughStruct.infoList.Count / 4)
					{
						mStuffNeedGameObject.GetChild(index).gameObject.SetActive(true);
					}
					else
					{
						mStuffNeedGameObject.GetChild(index).gameObject.SetActive(false);
					}
				}
				// The confirm button is disabled while any row is short.
				if (isNotEnough)
				{
					mStuffNeedBtn.interactable = false;
					mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");

				}
				else
				{
					mStuffNeedBtn.interactable = true;
					mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
				}
				break;
			//材料足够;
			case 2:
				mStuffInfoText.text = TableMgr.GetLanguageValue(289);
				// Same width formula as Id 0 but capped at 806.
				mStuffLeft.sizeDelta = new Vector2(Mathf.Clamp(586 + (stuffNotEnoughStruct.infoList.Count / 4 - 3) * 110, 586, 806), mStuffLeft.sizeDelta.y);
				for (int index = 0; index < mStuffGameObject.childCount; index++)
				{
					mStuffGameObject.GetChild(index).gameObject.SetActive(false);
				}
				for (int index = 0; index < stuffNotEnoughStruct.infoList.Count; index += 4)
				{
					//小于0时不显示;
					if (stuffNotEnoughStruct.infoList[index + 3] > 0)
					{
						mStuffImage[index / 4].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(stuffNotEnoughStruct.infoList[index].ToString());
						mText[index / 4].text = stuffNotEnoughStruct.infoList[index + 3].ToString();
						mStuffImage[index / 4].SetNativeSize();
						mStuffGameObject.GetChild(index / 4).gameObject.SetActive(true);
					}
				}
				mStuffBtn.transform.GetChild(0).gameObject.SetActive(false);
				mStuffBtn.transform.GetChild(1).gameObject.SetActive(true);
				break;
			}

			break;
		#endregion
		#region 打开物品不足;
		case (ushort)EventTypeEnum.OpenCostPanel:
			if (isOpen)//正在关闭时不重复执行动画;
				return false;
			costNotEnoughStruct = (infoStruct)param1;
			// Value 2 is pushed only once, so a second shortage while the currency dialog is open
			// reuses it.
			if (!openPanelIndex.Contains(2))
			{
				openPanelIndex.Add(2);
			}

			isOpen = true;
			transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
			UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, openPanelIndex[openPanelIndex.Count - 1])
				.OnStart(() =>
				{
					transform.GetChild(0).gameObject.SetActive(true);
				}).OnUpdate(() =>
       {
           // Backdrop alpha is driven only when this is the only dialog; over another dialog it
           // keeps its current value.
           if (openPanelIndex.Count == 1)
           {
               transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));
           }
       }).OnComplete(() =>
		   {
			   isOpen = false;
			   transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);


		   });

			switch (costNotEnoughStruct.Id)
			{
			//金币不足;
			case 0:
				costleft.sizeDelta = new Vector2(610, costleft.sizeDelta.y);
				mCostInfoText.text = TableMgr.GetLanguageValue(288);
				costDescriptionText.text = TableMgr.GetLanguageValue(299);
				costImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
				costImage.SetNativeSize();
				// Shows the missing amount: 30 gold owned against a price of 100 shows 70; Abs
				// keeps it positive even when owned exceeds the price.
				costText.text = Mathf.Abs(GamePlayerModel.UserData.Gold - costNotEnoughStruct.PriceS).ToString();
                costBtnChildImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_plus_icon_big");
				costBtnChildImage.transform.localPosition = Vector3.zero;
				goldToDiamaond.text = string.Empty;
				costBtnChildImage.SetNativeSize();
				break;
			//钻石不足;
			case 1:
				costleft.sizeDelta = new Vector2(610, costleft.sizeDelta.y);
				mCostInfoText.text = TableMgr.GetLanguageValue(287);
				costDescriptionText.text = TableMgr.GetLanguageValue(297);
				costImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
				costImage.SetNativeSize();
				costText.text = Mathf.Abs(GamePlayerModel.UserData.Diamond - costNotEnoughStruct.PriceS).ToString();
				costBtnChildImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_plus_icon_big");
				costBtnChildImage.transform.localPosition = Vector3.zero;
				goldToDiamaond.text = string.Empty;
				costBtnChildImage.SetNativeSize();
				break;
			case 3:
				costleft.sizeDelta = new Vector2(610, costleft.sizeDelta.y);
				mCostInfoText.text = TableMgr.GetLanguageValue(647);
				costDescriptionText.text = TableMgr.GetLanguageValue(648);
				costImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150032");
				costImage.SetNativeSize();
				// Id 3 uses the backpack count of item 150032 instead of a currency.
				costText.text = Mathf.Abs(BackpackModel.GetItemCount(150032) - costNotEnoughStruct.PriceS).ToString();
				costBtnChildImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_plus_icon_big");
				costBtnChildImage.transform.localPosition = Vector3.zero;
				goldToDiamaond.text = string.Empty;
				costBtnChildImage.SetNativeSize();
				break;
			}

			break;
		#endregion
		#region 打开仓库升级;
		case (ushort)EventTypeEnum.RefreshWareUpOrRe:
			// Refused while the warehouse/repair dialog (0) is already in the stack.
			if (openPanelIndex.Contains(0))
			{
				return false;
			}
			if (isOpen)//正在关闭时不重复执行动画;
				return false;
			wareAndRepairStruct = (infoStruct)param1;
			//当为仓库扩建状态，而且还没有建筑时弹出仓库;
			if (wareAndRepairStruct.Id == 0)
			{
				// A locked, unfinished warehouse tutorial first returns to the home page and
				// unlocks it.
				if (TutorialModel.IsTutorialLockAndNotComplete(TutorialSection.UpgradeWarehouse))
				{
					UIMgr.Instance.PopToHomePage();
					TutorialModel.UnLockTutorial(TutorialSection.UpgradeWarehouse);
				}

				// At this tutorial step the dialog is not opened at all.
				if (TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse) == TutorialModel.Index_WareHouseIsFull)
				{
					return false;
				}
			}
			// Value 0 is pushed only after those checks pass.
			openPanelIndex.Add(0);
			isOpen = true;
			transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);

			UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, openPanelIndex[openPanelIndex.Count - 1])
				.OnStart(() =>
				{
					transform.GetChild(0).gameObject.SetActive(true);
				}).OnUpdate(() =>
       {
           transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));
       }).OnComplete(() =>
		   {
			   isOpen = false;
			   transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
		   });
			// Child 1 of the button image is hidden for both Ids.
			wrBtnImage.transform.GetChild(1).gameObject.SetActive(false);
			switch (wareAndRepairStruct.Id)
			{
			//仓库升级;
			case 0:
				wareInfoText.text = TableMgr.GetLanguageValue(293);
				wrImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Tips_warehouse_icon");
				wrImage.SetNativeSize();
				descriptText.text = TableMgr.GetLanguageValue(306);
				descriptText.transform.GetChild(0).GetComponent<Text>().text = TableMgr.GetLanguageValue(269);
				wrBtnImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Warehouse_upgrade_button");
				wrBtnImage.SetNativeSize();
				wrBtnImage.transform.localPosition = Vector3.zero;
				wrBtnText.text = string.Empty;
				break;
			//建筑修复;
			case 1:
				wareInfoText.text = TableMgr.GetLanguageValue(294);
				wrImage.sprite = ComUtil.GetSpriteForBuildingIcon_AtlasBySpriteName(wareAndRepairStruct.infoList[0].ToString());
				wrImage.SetNativeSize();
				//当费用为0时显示误操作文字;
				if (wareAndRepairStruct.PriceS != 0)
				{
					descriptText.text = string.Format(TableMgr.GetLanguageValue(307), wareAndRepairStruct.PriceS);
					wrBtnImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
					wrBtnImage.SetNativeSize();
					// Icon sits 20 left plus 12 per digit beyond two, at most eight extra; a price
					// of 1500 gives -44.
					wrBtnImage.transform.localPosition = -20 * Vector3.right - Mathf.Clamp(wareAndRepairStruct.PriceS.ToString().Length - 2, 0, 8) * 12 * Vector3.right;
					wrBtnText.text = wareAndRepairStruct.PriceS.ToString();
					wrBtnText.enabled = true;
				}
				else
				{
					// A zero price shows a different description and hides the price text.
					descriptText.text = TableMgr.GetLanguageValue(587);
					wrBtnImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Warehouse_upgrade_button");
					wrBtnImage.SetNativeSize();
					wrBtnImage.transform.localPosition = Vector3.zero;
					wrBtnText.text = wareAndRepairStruct.PriceS.ToString();
					wrBtnText.enabled = false;
				}
				descriptText.transform.GetChild(0).GetComponent<Text>().text = TableMgr.GetLanguageValue(TableMgr.Instance.GetBuildingInfoByBuildingId(wareAndRepairStruct.infoList[0]).buildingName);
				break;
			}
			break;
		#endregion
		#region 打开删除订单;
		case (ushort)EventTypeEnum.OpenDeletePannel:
			if (isOpen)//正在关闭时不重复执行动画;
				return false;
			// The transform of the item being deleted, handed back in DeleteSelf by deleteOrder.
			deleteTransform = (Transform)param1;
			if (param2 == null)
			{
				// Without param2 the text depends only on whether param1 is named
				// PanelFriendMainUI.
				if (deleteTransform.name == "PanelFriendMainUI")
				{
					mDeleteInfoText.text = TableMgr.GetLanguageValue(653);
					mDeleteDescriptionText.text = TableMgr.GetLanguageValue(605);
				}
				else
				{
					mDeleteInfoText.text = TableMgr.GetLanguageValue(290);
					mDeleteDescriptionText.text = TableMgr.GetLanguageValue(301);
				}

			}
			else if (param2 is bool)
			{
				mDeleteInfoText.text = TableMgr.GetLanguageValue(565);
				mDeleteDescriptionText.text = TableMgr.GetLanguageValue(566);
			}
			else if (param2 is string)
			{
				mDeleteInfoText.text = TableMgr.GetLanguageValue(290);
				// Any other string keeps the previous description text.
				if ((string)param2 == "LimitOrder")
				{
					// The limit-order text is formatted with Delete_LimitOrder_Const, i.e. 15.
					mDeleteDescriptionText.text = string.Format(TableMgr.GetLanguageValue(644), Delete_LimitOrder_Const);
				}
				else if ((string)param2 == "NormalOrder")
				{
					mDeleteDescriptionText.text = TableMgr.GetLanguageValue(606);
				}
			}

			// Restores the sprite OpenEnoughStuff may have replaced.
			deleteYesBtn.sprite = oriImage;
			deleteYesBtn.SetNativeSize();
			// With the reward block hidden, deleteOrder treats the buttons as keep or discard.
			fesObj.gameObject.SetActive(false);
			// Pushes the delete dialog, value 3.
			openPanelIndex.Add(3);
			isOpen = true;
			transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
			UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, openPanelIndex[openPanelIndex.Count - 1])
				.OnStart(() =>
				{
					transform.GetChild(0).gameObject.SetActive(true);
				}).OnUpdate(() =>
       {
           transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));

       }).OnComplete(() =>
		   {
			   isOpen = false;
			   transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);


		   });
			break;
		#endregion
		#region 打开产品信息界面;
		case (ushort)EventTypeEnum.OpenInfoPanel:
			//param1为productinfo,param2为position,为null时为关闭;
			if (param1 == null)
			{
				// Killing the running tween first lets a hide interrupt a show and a show
				// interrupt a hide.
				if (showInfAnimTweener != null)
				{
					showInfAnimTweener.Kill();
				}

				// Shrinks to zero, fading with alpha = scale - 0.3, so it is fully transparent
				// from scale 0.3 down, then deactivates on complete.
				showInfAnimTweener = UIaa.Tagerttransform[5].DOScale(Vector3.zero, UIaa.AnimationTime).SetEase(UIaa.AnimationClip[0]).OnComplete(() =>
				{
					//完成后隐藏;
					UIaa.Tagerttransform[5].gameObject.SetActive(false);

				})
				.OnUpdate(() =>
				{
					//根据缩放设置透明度;
					UIaa.Tagerttransform[5].GetComponent<CanvasGroup>().alpha = UIaa.Tagerttransform[5].transform.localScale.x - 0.3f;
				});


			}
			else
			{


                SoundMgr.Instance.PlayOneShot("UI_tap", 1);
                Vector3 tpIn = (Vector3)param2;
				Vector3 tp = Camera.main.transform.position;
				float treatedValue = Camera.main.orthographicSize / 3.5f;
				// A clamp whose minimum is the value itself only caps it: x is limited to camera x
				// + 4 × orthographicSize/3.5 and y to camera y + 2 × that; with size 7 the caps
				// are camera x + 8 and y + 4.
				transform.GetChild(transform.childCount - 3).position = new Vector3(Mathf.Clamp(tpIn.x, tpIn.x, tp.x + 4 * treatedValue), Mathf.Clamp(tpIn.y, tpIn.y, tp.y + 2 * treatedValue), tpIn.z);
				productinfo pr = (productinfo)param1;

				//材料来源大于0代表存在，不过请求优化;
				if (pr.productSource > 0)
				{
					// A product whose source entry is not positive gets no bubble, only the tap
					// sound.
					infoName.text = TableMgr.GetLanguageValue(pr.productName);
					infoCome.text = TableMgr.GetLanguageValue(pr.productSource);
					if (showInfAnimTweener != null)
					{
						showInfAnimTweener.Kill();
					}
					//设置显示透明度;
					UIaa.Tagerttransform[5].GetComponent<CanvasGroup>().alpha = UIaa.Tagerttransform[5].transform.localScale.x;
					UIaa.Tagerttransform[5].gameObject.SetActive(true);
					showInfAnimTweener = UIaa.Tagerttransform[5].DOScale(Vector3.one, UIaa.AnimationTime).SetEase(UIaa.AnimationClip[1]).OnUpdate(() =>
						{
                        //根据缩放设置透明度;
						UIaa.Tagerttransform[5].GetComponent<CanvasGroup>().alpha = UIaa.Tagerttransform[5].transform.localScale.x;
						});
				}
			}

			break;
		#endregion
		#region 销毁某些面板之外的全部界面;
		case (ushort)EventTypeEnum.ClearOpenPanel:
			// Nothing open: ignored.
			if (openPanelIndex.Count <= 0)
			{
				return false;
			}
			//关闭界面;
			while (openPanelIndex.Count - 1 > 0)
			{
				// Pops everything above the bottom dialog without tweens, then CloseThisUI
				// animates the last one; e.g. stack [1, 2] hides child 4 at once and animates
				// child 3.
				transform.GetChild(openPanelIndex[openPanelIndex.Count - 1] + 2).gameObject.SetActive(false);
				openPanelIndex.RemoveAt(openPanelIndex.Count - 1);
			}
			if (openPanelIndex.Count - 1 == 0)
			{
				CloseThisUI(null);
			}
			break;
		#endregion
		#region 关闭全部UI;
		case (ushort)EventTypeEnum.CloseAllPower:
			// Stops running float effects immediately.
			mFloatCtrl.stopNow();
			break;
		#endregion
		#region 打开限时订单信息界面;
		// Reuses the delete dialog (value 3) with the reward block visible, so its confirm button
		// opens PrimaryOrderUI.
		case (ushort)EventTypeEnum.OpenEnoughStuff:
			if (isOpen)//正在关闭时不重复执行动画;
				return false;
			openPanelIndex.Add(3);
			mDeleteInfoText.text = TableMgr.GetLanguageValue(289);
			mDeleteDescriptionText.text = string.Empty;
			fesDesText.text = TableMgr.GetLanguageValue(300);
			fesObj.gameObject.SetActive(true);
			infoStruct info = (infoStruct)param1;
			// OpenDeletePannel restores the original sprite.
			deleteYesBtn.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_candies_ok_button_icon");
			deleteYesBtn.SetNativeSize();

			// There is only one image and text, so with several positive shortfalls the last one
			// wins.
			for (int index = 0; index < info.infoList.Count; index += 4)
			{
					//小于0时不显示;
				if(info.infoList[index + 3] > 0)
				{
					fesImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(info.infoList[index].ToString());
					fesText.text = info.infoList[index+3].ToString();
					fesImage.SetNativeSize();
				}
			}

			//动画播放;
			isOpen = true;
			transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
			UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, openPanelIndex[openPanelIndex.Count - 1])
				.OnUpdate(() =>
					{
						transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[openPanelIndex[openPanelIndex.Count - 1]].localScale.x, 0, 170f / 255));

					})
					.OnComplete(() =>
				{
					isOpen = false;
					transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
				})
					.OnStart(() =>
				{
                       SoundMgr.Instance.PlaySound("UI_open");
                        transform.GetChild(0).gameObject.SetActive(true);
					});

			break;
		#endregion
		#region 刷新界面状态;
		//材料不足界面刷新按钮状态和钻石数量;
		case (ushort)EventTypeEnum.RefreshPanelInfoButton:
			//界面打开中;
			if (openPanelIndex.Count > 0 && UIaa.Tagerttransform[1].gameObject.activeSelf)
			{
				// Runs only while a dialog is open and Tagerttransform[1] is active. Item 150016
				// is re-checked against the player's current gold and its row updated; other items
				// are compared with the stored owned count without touching their rows.
				bool isNotEnough = false;
				for (int index = 0; index < stuffNotEnoughStruct.infoList.Count; index += 4)
				{
					if (stuffNotEnoughStruct.infoList[index] == 150016)
					{
						if (GamePlayerModel.UserData.Gold >= stuffNotEnoughStruct.infoList[index + 2])
						{
							// A satisfied row shows the live gold amount.
							mNeedText[index / 4].text = GamePlayerModel.UserData.Gold + "/" + stuffNotEnoughStruct.infoList[index + 2];

							duiGou[index / 4].gameObject.SetActive(true);
							mNeedStuffBtn[index / 4].gameObject.SetActive(false);
						}
						else
						{
							isNotEnough = true;
							mNeedText[index / 4].text = "<color=#ff0000ff>" + stuffNotEnoughStruct.infoList[index + 1] + "</color>" + "/" + stuffNotEnoughStruct.infoList[index + 2];

							duiGou[index / 4].gameObject.SetActive(false);
							mNeedStuffBtn[index / 4].gameObject.SetActive(true);
						}
					}
					else if (stuffNotEnoughStruct.infoList[index + 1] < stuffNotEnoughStruct.infoList[index + 2])
					{
						isNotEnough = true;
					}
				}
				if (isNotEnough)
				{
					mStuffNeedBtn.interactable = false;
					mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
				}
				else
				{
					mStuffNeedBtn.interactable = true;
					mStuffNeedBtn.image.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_02");
				}
			}
			break;
		#endregion
		#region 仓库升级操作;
		case (ushort)EventTypeEnum.EnoughStuffContinue:
			// Only Transform parameters are handled, and only this object's own transform, as
			// passed by repaieOrDilatation, triggers the upgrade request.
			if (!(param1 is Transform))
			{
				return false;
			}
			if ((Transform)param1 == transform)
			{
				NetMgr.SendUpgradeWarehouse(RequestUpgradeWarehouseFinish);
			}
			
			break;
		#endregion
		}
		// Returning false for every event.
		return false;
	}

	private void RequestUpgradeWarehouseFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// The level rises only after the server reports success; a failure changes nothing.
			WarehouseModel.WarehouseLevelUpFun();
		}
	}

	/// <summary>
	/// Priority reported to the event system; always 0.
	/// </summary>
	public int EventProority
	{
		get
		{
			return 0;
		}
	}
}
