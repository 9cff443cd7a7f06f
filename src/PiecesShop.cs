/*
 * Runs a popup panel that lists the buildings whose cost is the special item, and hands the chosen
 * building to the decorate editor once the panel has closed. OnShow filters
 * PanelTheShopModel.SpecialDecorateDic into the static pieceDic and sets up the wrap list with
 * that count. The list then calls InitializeProductShopItem for each row it fills, binding a
 * PieceItem to pieceDic[index]. A row press records the row, sets isBuilding and starts the close
 * animation. That animation's completion hides the UI and, only if isBuilding is set, sends the
 * event that opens the editor for the recorded building.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PiecesShop : UGUIUIBase
{
    /// <summary>
    /// 存放建筑的字典
    /// </summary>
    private static Dictionary<int, ProductShopData> pieceDic = new Dictionary<int, ProductShopData>();
    /// <summary>
    /// 待放置建筑
    /// </summary>
    private PieceItem buildingItem;


    /// <summary>
    /// 面板是否打开
    /// </summary>
    private Boolean isOpen = false;
    /// <summary>
    /// 弹出放置窗口
    /// </summary>
    private Boolean isBuilding = false;

    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    public UIWrapContent warpContent;

    public Button maskButton;

    public Button closeButton;

    public ScrollRect productPanel;

    public UIAppearAnimation selfAnimation;
    public Transform backGround;

    public Text titleText;

    #region 帮助窗口
    public Text helpDescribeText;

    public Text iconCountText;

    public Button helpBtn;

    public Transform helpRect;

    public Spine.Unity.SkeletonGraphic mySkeletonLight;
    #endregion

    protected override List<string> FindNames
    {
        get
        {
            return new List<string>
            {

            };
        }
    }

    /// <summary>
    /// Listeners are added here rather than in OnShow, so each is registered once. The mask and the
    /// close button share the same close path.
    /// </summary>
    protected override void OnCreate()
    {
        warpContent.onInitializeItem += InitializeProductShopItem;
        maskButton.onClick.AddListener(OnCloseButtonClick);
        closeButton.onClick.AddListener(OnCloseButtonClick);
        titleText.text = TableMgr.GetLanguageValue(632);
        helpDescribeText.text = TableMgr.GetLanguageValue(646);
        helpBtn.onClick.AddListener(OnHelpButtonClick);
    }

    /// <summary>
    /// helpRect starts at zero scale. Animation slot 1 is marked SmallToScale so that the first
    /// press of the help button plays BigToScale on that slot.
    /// </summary>
    protected override void OnShow(object param1)
    {
        base.OnShow(param1);
        helpRect.transform.localScale = Vector3.zero;

        selfAnimation.CurrentMode[1] = UIAppearAnimationEnum.SmallToScale;
        InitData(PanelTheShopModel.SpecialDecorateDic);

        //音效
        SoundMgr.Instance.PlaySound("UI_open", false);

        productPanel.transform.localPosition = Vector3.zero;
        warpContent.scrollRect.enabled = true;
        //遮罩跳出
        mySkeletonLight.color = Color.white;
        // isOpen is cleared when the animation starts and set when it completes, so
        // OnCloseButtonClick ignores presses while the panel is still opening. On each update, the
        // mask's alpha follows backGround's x scale, capped at 0.67058825.
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true).OnStart(() =>
              {
                  isOpen = false; //让动画屏蔽外部点击
              }).OnUpdate(() =>
              {
                  maskButton.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(backGround.localScale.x, 0, 0.67058825f));
              }).OnComplete(() =>
              {
                  isOpen = true; //让动画屏蔽外部点击
              });
        TDGAModel.UserDefineEvent(SelfEvent.openSpecialDecorateUI);
        // The count is read once per show and is not refreshed while the panel stays open.
        iconCountText.text = BackpackModel.GetItemCount((int)DailyTaskDataModel.SPECIAL_COST_INDEX).ToString();
    }

    /// <summary>
    /// Clearing isOpen means the next show starts with closing blocked until its open animation
    /// finishes.
    /// </summary>
    protected override void OnHide(object param1)
    {
        isOpen = false;//恢复动画控制权
        base.OnHide(param1);
    }

    #region 事件

    /// <summary>
    /// The close sound plays on every press, but the close animation only runs while isOpen is
    /// true. If PlayAnimation returns null, the panel is not hidden. During the animation, the
    /// light's alpha is backGround's x scale minus 0.5, clamped to 0..1. At scale 0.8 it is 0.3,
    /// and it reaches 0 at 0.5.
    /// </summary>
    private void OnCloseButtonClick()
    {
        if (isOpen)
        {
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true)?.OnUpdate(() =>
            {
                maskButton.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(backGround.localScale.x, 0, 0.67058825f));
                mySkeletonLight.color = new Color(1, 1, 1, Mathf.Clamp(backGround.localScale.x - 0.5f, 0, 1));
            }).OnComplete(() =>
            {
                // The UI is hidden first. isBuilding is then cleared before EnterGameEditorPanel
                // runs, so a later ordinary close does not open the editor again.
                isOpen = true; //让动画屏蔽外部点击
                UIMgr.Instance.HideUI(UIName);
                if (isBuilding)
                {
                    isBuilding = false;
                    EnterGameEditorPanel();
                }
            });
        }
        SoundMgr.Instance.PlayOneShot("UI_close", 1);

    }

    /// <summary>
    /// Toggles the help panel on animation slot 1 according to the mode recorded for that slot.
    /// </summary>
    private void OnHelpButtonClick()
    {
        if (selfAnimation.CurrentMode[1] == UIAppearAnimationEnum.BigToScale)
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
        else
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null, 0, true);
    }

    #region 商店


    /// <summary>
    /// pieceDic is cleared and rebuilt each time. It is keyed by a dense counter rather than the
    /// source key, because the wrap list asks for rows by position 0..count-1. Entries with an
    /// empty itemsCost, or a different first value, are skipped. For example, A (matching), B
    /// (other) and C (matching) give {0:A, 1:C}.
    /// </summary>
    public void InitData(Dictionary<int, ProductShopData> dataDic)
    {
        int i = 0;
        pieceDic.Clear();
        foreach (ProductShopData data in dataDic.Values)
        {
            if (data.BuildingInfor.itemsCost.Length > 0 && data.BuildingInfor.itemsCost[0] == DailyTaskDataModel.SPECIAL_COST_INDEX)
            {
                pieceDic.Add(i, data);
                i++;
            }
        }
        EnterChildrenPanelSecond(pieceDic);
    }

    /// <summary>
    /// 列表初始化
    /// </summary>
    /// <param name="go"></param>
    /// <param name="index"></param>
    private void InitializeProductShopItem(GameObject go, int index)
    {
        // The handler is removed before it is added, so each row object keeps exactly one
        // subscription. The wrap list reuses row objects and calls this method every time it fills
        // one.
        PieceItem item = go.GetComponent<PieceItem>();
        item.Event_OnProductShopItemClick -= OnProductShopItemClick;
        item.Event_OnProductShopItemClick += OnProductShopItemClick;
        item.Self_Data = pieceDic[index];
    }

    /// <summary>
    /// 特殊建筑面板
    /// </summary>
    private void EnterChildrenPanelSecond(Dictionary<int, ProductShopData> dictionary)
    {
        Int32 count = dictionary.Count;
        if (dictionary != null)
        {
            // Init receives the filtered count and whether warpContent.dataCount is 0 at the
            // moment of the call.
            warpContent.Init(count, warpContent.dataCount == 0);
        }
    }

    /// <summary>
    /// 建筑商店里面的建筑点击后弹出生成窗口
    /// </summary>
    /// <param name="data"></param>
    private void OnProductShopItemClick(PieceItem data)
    {
        //音效
        SoundMgr.Instance.PlayOneShot("UI_tap", 1);
        // The close animation's completion reads both the flag and the stored row, so they must be
        // set before OnCloseButtonClick runs. If isOpen is still false, no close animation runs,
        // and isBuilding stays set until a later close completes.
        isBuilding = true;
        buildingItem = data;
        OnCloseButtonClick();
        TDGAModel.UserDefineEvent(SelfEvent.buySpecialDecorate);
    }

    /// <summary>
    /// 进入建造界面
    /// </summary>
    private void EnterGameEditorPanel()
    {
        //弹出建造窗口
        EntranceSceneCtrl.Instance.SendEvent(EntrancePanelEvent.DECORATE_OPEN_GAME_EDITOR_SENCE, buildingItem.Self_Data.BuildingInfor, PlayerDate.Instance.FarmingBuildingMode.GetPlanetPlaceGridAtInit(buildingItem.Self_Data.BuildingInfor));
    }
    #endregion
    #endregion
}
