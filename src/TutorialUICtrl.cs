/*
 * Runs the on-screen tutorial overlay by following TutorialModel's events. It shows the guide
 * indicator, dialog, screen block and mask for each tutorial step, moves the map camera, and
 * places arrows over fields, animals, buildings and order boxes. Indicators are kept in
 * indicatorDict, keyed by step index, and each section's current indicator is kept in
 * sectionActiveIndicator. Sections that are unlocked but not yet complete wait in
 * unlockSectionList and are started one at a time. Awake wires the handlers and collects the
 * indicators. DataInitialized enables the per-frame refresh in Update, which keeps visibility
 * right for steps whose arrow depends on which UI is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DG.Tweening;
using RALREREL;

/// <summary>
/// 教程UI控制器
/// </summary>
public class TutorialUICtrl : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, assigned in Awake and null until then; the last instance to run Awake
    /// is the one returned.
    /// </summary>
    private static TutorialUICtrl instance;

    /// <summary>
    /// 供外部通知TutorialUICtrl回购跳过修复按钮播放动画事件
    /// </summary>
    public Action Even_PlayBackButtonAnimation;
    /// <summary>
    /// 供外部通知TutorialUICtrl补充中派订单,描述引导请求好友帮助事件
    /// </summary>
    public Action Even_FillIntermediaOrder0RequestHelpBox;

    /// <summary>
    /// 教程对话框
    /// </summary>
    public RectTransform tutorialDialog;
    /// <summary>
    /// 说话人对话内容
    /// </summary>
    public Text speakerContentText;
    /// <summary>
    /// 教程对话框按钮
    /// </summary>
    public Button tutorialDialogButton;

    /// <summary>
    /// 屏幕遮罩
    /// </summary>
    public GameObject tutorialBlock;
    /// <summary>
    /// 中间区域白色遮罩
    /// </summary>
    public GameObject tutorialMask;

    /// <summary>
    /// 教程画布
    /// </summary>
    public RectTransform canvasTransform;
    /// <summary>
    /// 所有教程指引UI对象
    /// </summary>
    public RectTransform[] outlines;

    /// <summary>
    /// 所有教程指引UI对象字典
    /// </summary>
    private Dictionary<int, TutorialIndicator> indicatorDict = new Dictionary<int, TutorialIndicator>();

    /// <summary>
    /// 教程对话框补间动画器
    /// </summary>
    private Tweener tutorialDialogTweener;
    /// <summary>
    /// 镜头移动补间动画器
    /// </summary>
    private Tweener cameraMoveTweener;

    /// <summary>
    /// 教程章节当前的激活说明箭头
    /// </summary>
    private Dictionary<TutorialSection, TutorialIndicator> sectionActiveIndicator = new Dictionary<TutorialSection, TutorialIndicator>();

    /// <summary>
    /// 是否数据初始化
    /// </summary>
    private bool isDataInitialized = false;

    /// <summary>
    /// Grid picked for the previous skip-field step, or -1 before any. Later skip-field steps
    /// search onward from this grid instead of reusing the table grid.
    /// </summary>
    private int previousSpeedUpFieldGridID = -1;

    /// <summary>
    /// 教程唤醒队列
    /// </summary>
    private List<TutorialSection> unlockSectionList = new List<TutorialSection>();


    public static TutorialUICtrl Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;

        // These static model events route data readiness, completion and step changes into this
        // instance. The before-change handler hides the outgoing step and the after-change handler
        // shows the new one.
        TutorialModel.Event_DataInitialized += DataInitialized;
        TutorialModel.Event_TutorialComplete += TutorialComplete;
        TutorialModel.Event_BeforeTutorialIndexChange += BeforeTutorialIndexChange;
        TutorialModel.Event_AfterTutorialIndexChange += AfterTutorialIndexChange;

        tutorialDialogButton.onClick.AddListener(OnTutorialDialogButtonClick);

        // The dialog, block and mask start hidden and only appear when ShowStep reads the step's
        // table flags.
        tutorialDialog.gameObject.SetActive(false);

        tutorialBlock.SetActive(false);
        tutorialMask.SetActive(false);

        // Collecting here hides every indicator and registers it before any model event can ask
        // for a step to be shown.
        CollectIndicator();
        
        foreach (var arrow in outlines)
        {
            GameData.AdjustUILayoutOnIPhoneX(arrow, false);
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Runs every frame. RefreshIndicatorState does nothing until data is initialized, and the
    /// warehouse arrow follows the selection only in building edit mode.
    /// </summary>
    void Update()
    {
        RefreshIndicatorState();
        RefreshWareHouseArrowPosInfo();
    }

    /// <summary>
    /// 收集指引箭头组件
    /// </summary>
    void CollectIndicator()
    {
        // Passing true includes inactive children, so indicators under disabled objects are also
        // registered.
        TutorialIndicator[] indicators = this.GetComponentsInChildren<TutorialIndicator>(true);
        foreach (TutorialIndicator indicator in indicators)
        {
            indicator.Hide();
            indicator.Event_OnNextStepButtonClick += OnIndicatorNextStepButtonClick;
            indicator.Event_OnReActiveButtonClick += OnIndicatorReActiveButtonClick;

            // A repeated index is logged with its value; Dictionary.Add then throws for a key it
            // already holds.
            if (indicatorDict.ContainsKey(indicator.index))
            {
                Debug.LogError(indicator.index);
            }

            indicatorDict.Add(indicator.index, indicator);
        }
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    void DataInitialized()
    {
        isDataInitialized = true;

        // Now that model data exists, unlocked sections are queued and the first one is started.
        CheckToShowTutorial();
    }

    /// <summary>
    /// 教程章节完成
    /// </summary>
    /// <param name="section"></param>
    void TutorialComplete(TutorialSection section)
    {
        // Clearing the entry keeps ShowAllActiveIndicator from bringing back the finished
        // section's arrow.
        sectionActiveIndicator[section] = null;

        // The next queued section starts right away only when the floating info panel is the
        // current UI; otherwise the queue waits for a later call.
        if (UIMgr.Instance.GetCurrentOpenedUI().UIName == "PanelInfoFloatUICtrl")
        {
            CheckToShowTutorial();
        }
    }

    void AfterTutorialIndexChange(int currentIndex)
    {
        ShowStep(currentIndex);
    }

    void BeforeTutorialIndexChange(int currentIndex)
    {
        HideStep(currentIndex);
    }

    void OnTutorialDialogButtonClick()
    {
        // Clicks during the dialog slide or a camera move are dropped, so a step cannot advance
        // mid-animation.
        if ((tutorialDialogTweener != null && tutorialDialogTweener.IsPlaying()) ||
            (cameraMoveTweener != null && cameraMoveTweener.IsPlaying()))
        {
            return;
        }

        // During the collect-reward intro of the intermediate order section, clicks are also
        // ignored while an order box is still moving.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_IntroCollectReward)
        {
            var ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");
            if (ui != null && ui.IsBoxMoving)
                return;
        }

        if (TutorialModel.GetSectionIndex(TutorialSection.RequestFriendHelp) == TutorialModel.Index_IntroFriends
            && Even_FillIntermediaOrder0RequestHelpBox != null) {
            Even_FillIntermediaOrder0RequestHelpBox();
        }

        // 14.6.回购到对话3时候 通知 通知TutorialUICtrl 播放按钮回归动画
        if (TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland) == TutorialModel.Index_NPCTalk3
            && Even_PlayBackButtonAnimation != null)
        {
            Even_PlayBackButtonAnimation.Invoke();
        }

        // Advances the section recorded in CurrentActiveSection, which ShowStep sets whenever it
        // shows a dialog.
        TutorialModel.NextStep(TutorialModel.CurrentActiveSection);
    }

    void OnIndicatorNextStepButtonClick(TutorialIndicator indicator)
    {
        SoundMgr.Instance.PlaySound("UI_tap", false, null);

        // At Index_OpenWineFactory the indicator acts as a tap on its table grid, and the method
        // returns without calling NextStep.
        if (TutorialModel.CurrentIndex == TutorialModel.Index_OpenWineFactory)
        {
            TutorialTableData data = TableMgr.Instance.GetTutorialTableData(indicator.index);
            EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, data.GridID);
            return;
        }

        // A next-step click is ignored while a camera move is still playing.
        if (cameraMoveTweener != null && cameraMoveTweener.IsPlaying()) {
            return;
        }

        TutorialModel.NextStep(TutorialModel.CurrentActiveSection);
    }

    /// <summary>
    /// Handles a tap on an indicator's re-activate button during planting or reaping steps by
    /// reopening the field UI for the field the arrow points at. It does nothing for other steps.
    /// </summary>
    void OnIndicatorReActiveButtonClick(TutorialIndicator indicator)
    {
        SoundMgr.Instance.PlaySound("UI_tap", false, null);

        int currentIndex = TutorialModel.CurrentIndex;
        //播种引导箭头的点击 点击的是种子，必须跳转到播种页面
        if (currentIndex >= TutorialModel.Index_PlantField1 && currentIndex <= TutorialModel.Index_PlantField4)
        {
            // By default the first idle field is used. On the first planting step, the table's
            // grid is preferred when the planting model reports it as idle.
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_IDLE);
            //播种第一次有特例 如果0011能播种 则播种到0011
            if (currentIndex == TutorialModel.Index_PlantField1)
            {
                TutorialTableData data = TableMgr.Instance.GetTutorialTableData(currentIndex);
                PlantingData pdata = PlantingfieldModel.JugeCurrentUIType(data.GridID);
                if (pdata != null && pdata.State == Farmland_status.FARMLAND_STATUS_IDLE)
                {
                    gridID = data.GridID;
                }
            }
            // The field click is sent only when the planting UI is not already the current UI, so
            // it is not opened twice.
            if (UIMgr.Instance.GetCurrentOpenedUIName() != "PlantingfieldUI")
            {
                EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, gridID);
            }
        }
        //收获引导箭头的点击 点击的是果实，跳转到收割页面
        if (currentIndex >= TutorialModel.Index_ReapField1 && currentIndex <= TutorialModel.Index_ReapField6)
        {
            // For reaping steps the target is the first ripe field reported by PlantingfieldModel.
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_RIPE);
            //有收获地块
            if (UIMgr.Instance.GetCurrentOpenedUIName() != "PlantingfieldUI")
            {
                EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, gridID);
            }
        }
    }

    /// <summary>
    /// 隐藏某教程索引的步骤
    /// </summary>
    /// <param name="tutorialIndex"></param>
    void HideStep(int tutorialIndex)
    {
        // Undoes what ShowStep set up for the outgoing index. It hides that index's indicator if
        // one exists, stops a camera move still running, and hides the dialog, block and mask.
        if (indicatorDict.ContainsKey(tutorialIndex))
        {
            indicatorDict[tutorialIndex].Hide();
        }

        if (cameraMoveTweener != null)
        {
            cameraMoveTweener.Kill(false);
        }

        tutorialDialog.gameObject.SetActive(false);
        tutorialBlock.SetActive(false);
        tutorialMask.SetActive(false);

        // 号召开荒时 隐藏道具箭头
        if (tutorialIndex == TutorialModel.Index_ChooseWildFlowers)
        {
            // While the wild-flowers choice is on screen, the arrow of ExtendPlantField's current
            // indicator is turned off.
            sectionActiveIndicator[TutorialSection.ExtendPlantField].arrow.gameObject.SetActive(false);
        }

        if (tutorialIndex == TutorialModel.Index_FinishLimit)
        {
            // Leaving Index_FinishLimit returns the UI stack to the home page.
            UIMgr.Instance.PopToHomePage();
        }
    }

    /// <summary>
    /// 显示某教程索引的步骤
    /// </summary>
    /// <param name="tutorialIndex"></param>
    void ShowStep(int tutorialIndex)
    {
        // Builds the display for one step from its table row. First it picks the indicator and
        // camera move, then one step-specific branch positions the arrow. A second branch chain
        // opens the UI the step needs, and renewable-resource steps get their own handling. Last,
        // the block, mask and dialog are applied.
        TutorialTableData tableData = TableMgr.Instance.GetTutorialTableData(tutorialIndex);
        TutorialSection section = (TutorialSection)tableData.Section;

        // Stays null when no indicator is registered for this index. Several arrow branches below
        // dereference it, so their step indices need a registered indicator.
        TutorialIndicator indicator = null;
        if (indicatorDict.ContainsKey(tutorialIndex))
        {
            indicator = indicatorDict[tutorialIndex];

            // Records this indicator as the section's active one, replacing any previous step's
            // indicator.
            if (sectionActiveIndicator.ContainsKey(section))
            {
                sectionActiveIndicator[section] = indicator;
            }
            else
            {
                sectionActiveIndicator.Add(section, indicator);
            }

            // With CameraMove == 1 the camera glides for 1.2 s and the indicator appears only when
            // the move finishes. The warehouse step targets the grid currently holding the
            // warehouse building instead of the table's GridID.
            if (tableData.CameraMove == 1)
            {
                Vector3 targetGridPos = MapBase.GetGridPosById(tableData.GridID);
                if(tutorialIndex == TutorialModel.Index_GotoWareHouse)
                {
                    int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID((int)BuildingID.Warehouse);
                    targetGridPos = MapBase.GetGridPosById(gridID);
                }
                cameraMoveTweener = MapMgr.Instance.MoveCamera(targetGridPos, 1.2f, () =>
                {
                    indicator.Show();
                });
            }
            else
            {
                //如果不用移动的直接定位
                if (section == TutorialSection.ExtendPlantField)
                {
                    // ExtendPlantField steps jump the camera to the grid without a timed tween,
                    // then show the indicator at once.
                    MapMgr.Instance.MoveCamera(MapBase.GetGridPosById(tableData.GridID));
                    indicator.Show();
                }
                else
                {
                    indicator.Show();
                }
            }
        }

        else
        {
            //如果第一次没有箭头，则看是否需要移动镜头
            if (sectionActiveIndicator.ContainsKey(section))
            {
                // With no indicator for this step, the section's entry is set to null so a stale
                // arrow from an earlier step is not re-shown.
                sectionActiveIndicator[section] = null;
            }
            else
            {
                sectionActiveIndicator.Add(section, null);
            }

            if (tableData.CameraMove == 1)
            {
                Vector3 targetGridPos = MapBase.GetGridPosById(tableData.GridID);
                if (tutorialIndex == TutorialModel.Index_GotoWareHouse)
                {
                    int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID((int)BuildingID.Warehouse);
                    targetGridPos = MapBase.GetGridPosById(gridID);
                }
                // This camera move has no completion callback because there is no indicator to
                // reveal.
                cameraMoveTweener = MapMgr.Instance.MoveCamera(targetGridPos, 1.2f);
            }
        }

        // For cow steps, the farm panel for the step's grid is opened unless it is already the
        // current UI.
        if (tutorialIndex >= TutorialModel.Index_CowShow && tutorialIndex <= TutorialModel.Index_CollectMilk3)
        {
            if (UIMgr.Instance.GetCurrentOpenedUIName() != "PanelFarmUICtrl")
            {
                EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, tableData.GridID);
            }
        }
        //到哪一步调整箭头
        if (tutorialIndex >= TutorialModel.Index_PlantField1 && tutorialIndex <= TutorialModel.Index_PlantField4)
        {
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_IDLE);
            if (tutorialIndex == TutorialModel.Index_PlantField1)
            {
                gridID = tableData.GridID;
            }
            Vector3 gridIDPos = MapBase.GetGridPosById(gridID);
            Vector2 newPos = ComUtil.WorldToCanvasPosition(canvasTransform, AppMgr.Instance.mainCamera, gridIDPos);
            indicator.arrow.anchoredPosition = newPos + new Vector2(0, 50);
            if (indicator.reActiveButton != null)
            {
                indicator.reActiveButton.GetComponent<RectTransform>().anchoredPosition = newPos;
            }
        }
        else if (tutorialIndex >= TutorialModel.Index_FeedCow1 && tutorialIndex <= TutorialModel.Index_FeedCow3)
        {
            // Checks the three animal slots on the step's grid and puts the arrow over the first
            // idle one, at x = -226 + 154 * i, which gives -226, -72 or 82, with y = 80. If no
            // slot is idle, the arrow keeps its previous position.
            for (int i = 0; i < 3; i++)
            {
                //是空闲，就把箭头定位到空闲的上方
                if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_IDLE)
                {
                    indicator.arrow.anchoredPosition = new Vector2(-226 + 154 * i, 80);
                    break;
                }
            }
        }
        else if (tutorialIndex == TutorialModel.Index_PressCow1 || tutorialIndex == TutorialModel.Index_PressCow2 || tutorialIndex == TutorialModel.Index_PressCow3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_RUNNING)
                {
                    indicator.arrow.anchoredPosition = new Vector2(-226 + 154 * i, 110);
                    break;
                }
            }
        }
        else if (tutorialIndex == TutorialModel.Index_SkipCow1 || tutorialIndex == TutorialModel.Index_SkipCow2 || tutorialIndex == TutorialModel.Index_SkipCow3)
        {
            FarmUICtrl ui = UIMgr.Instance.GetUI<FarmUICtrl>("PanelFarmUICtrl");
            Vector2 anchoredPosition = ui.skipImagePanel.GetComponent<RectTransform>().anchoredPosition;
            indicator.arrow.anchoredPosition = new Vector2(-165 + anchoredPosition.x, -257);
        }
        else if (tutorialIndex > TutorialModel.Index_CollectMilkGuideAnimation && tutorialIndex <= TutorialModel.Index_CollectMilk3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_REAP)
                {
                    indicator.arrow.anchoredPosition = new Vector2(-226 + 154 * i, 110);
                    break;
                }
            }
        }
        else if (tutorialIndex >= TutorialModel.Index_SkipField1 && tutorialIndex <= TutorialModel.Index_SkipField4)
        {
            int gridID = 0;
            if (tutorialIndex == TutorialModel.Index_SkipField1)
            {
                //加速引导箭头的点击 点击的是作物
                gridID = tableData.GridID;
            }
            else
            {
                if (previousSpeedUpFieldGridID > 0)
                {
                    gridID = PlantingfieldModel.FindNewGrid(previousSpeedUpFieldGridID, false, Farmland_status.FARMLAND_STATUS_IDLE);
                }
                else
                {
                    gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_PLANTING);
                }
            }
            previousSpeedUpFieldGridID = gridID;
            if (UIMgr.Instance.GetCurrentOpenedUIName() != "PlantingfieldUI")
            {
                EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, gridID);
            }
            Vector2 newPos = ComUtil.WorldToCanvasPosition(canvasTransform, AppMgr.Instance.mainCamera, MapBase.GetGridPosById(gridID));
            newPos.y += 80;
            indicator.arrow.anchoredPosition = newPos;
        }
        else if (tutorialIndex == TutorialModel.Index_FieldClick)
        {
            //田地点击引导
            int normalfield = 0;
            //检索播种栏
            foreach (PlantingData plantData in (PlantingfieldModel.BothPlantDict.Values))
            {
                if (plantData.State == Farmland_status.FARMLAND_STATUS_IDLE)
                {
                    normalfield++;
                }
            }
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_RIPE);
            if (normalfield == 0)
            {
                gridID = tableData.GridID;
            }
            Vector3 plantPos = MapBase.GetGridPosById(gridID);
            Vector2 newPos = ComUtil.WorldToCanvasPosition(canvasTransform, AppMgr.Instance.mainCamera, plantPos);
            indicator.arrow.anchoredPosition = newPos + new Vector2(0, 50);
            indicator.nextStepButton.GetComponent<RectTransform>().anchoredPosition = newPos;
        }
        else if (tutorialIndex >= TutorialModel.Index_ReapField1 && tutorialIndex <= TutorialModel.Index_ReapField6)
        {
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_RIPE);
            if (tutorialIndex == TutorialModel.Index_ReapField1)
            {
                gridID = tableData.GridID;
            }
            Vector3 gridIDPos = MapBase.GetGridPosById(gridID);
            Vector2 newPos = ComUtil.WorldToCanvasPosition(canvasTransform, AppMgr.Instance.mainCamera, gridIDPos);
            indicator.arrow.anchoredPosition = newPos + new Vector2(0, 50);
            if (indicator.reActiveButton != null)
            {
                indicator.reActiveButton.GetComponent<RectTransform>().anchoredPosition = newPos;
            }
        }
        else if (tutorialIndex == TutorialModel.Index_SkipRepair)
        {
            // 收割维修台
            indicator.arrow.transform.position = MapBase.GetGridPosById(tableData.GridID);
            // The world position is set first, then the offset is added in the arrow's local
            // space, so the 175 is in the parent's units rather than world units.
            indicator.arrow.transform.localPosition += new Vector3(0, 175, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_IntroRepairOrderPort || tutorialIndex == TutorialModel.Index_OpenOrderPort ||
            tutorialIndex == TutorialModel.Index_OpenOrderPortAfterShipBack || tutorialIndex == TutorialModel.Index_ClickOtherOrderPort)
        {
            // The order-port steps use the same world-then-local placement, with a 135 offset.
            indicator.arrow.transform.position = MapBase.GetGridPosById(tableData.GridID);
            indicator.arrow.transform.localPosition += new Vector3(0, 135, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_CollectRewardGuideAnimation)
        {
            // 中间层领取奖励动画
            IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");
            TutorialMove move = indicator.GetComponentInChildren<TutorialMove>();
            Vector3 startPos = ui.BoxDict[0].transform.position;
            Vector3 endPos = Vector3.zero;
            for (int i = 0; i <= 5; i++)
            {
                if (ui.BoxDict[i].gameObject.activeSelf)
                {
                    endPos = ui.BoxDict[i].transform.position;
                }
            }
            RectTransform rect = ui.GetComponent<RectTransform>();
            Vector2 startPos2 = ComUtil.WorldToCanvasPosition(rect, AppMgr.Instance.mainCamera, startPos);
            Vector2 endPos2 = ComUtil.WorldToCanvasPosition(rect, AppMgr.Instance.mainCamera, endPos);

            move.PlayMoveAnimation(startPos2, endPos2);
        }
        else if (tutorialIndex == TutorialModel.Index_IntroOtherOrderPort)
        {
            // Introducing the other order ports first returns the UI stack to the home page.
            UIMgr.Instance.PopToHomePage();
        }

        //点击位置调整箭头的位置
        if (tutorialIndex == TutorialModel.Index_PlantGuideAnimation ||
           tutorialIndex == TutorialModel.Index_EnoughProduct ||
           tutorialIndex == TutorialModel.Index_OpenEditNamePanel ||
           tutorialIndex == TutorialModel.Index_HowToClearWareHouse)
        {
            EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, tableData.GridID);
        }
        else if (tutorialIndex == TutorialModel.Index_FieldReap)
        {
            //收割跳转引导
            int normalfield = 0;
            foreach (PlantingData plantData in (PlantingfieldModel.BothPlantDict.Values))
            {
                if (plantData.State == Farmland_status.FARMLAND_STATUS_IDLE)
                {
                    normalfield++;
                }
            }
            int gridID = PlantingfieldModel.GetField(Farmland_status.FARMLAND_STATUS_RIPE);
            if (normalfield == 0)
            {
                gridID = tableData.GridID;
            }
            EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, gridID);
        }
        else if (tutorialIndex >= TutorialModel.Index_IntroSkipProduce && tutorialIndex <= TutorialModel.Index_CollectProduct)
        {
            // Factory steps open the factory for the table grid unless it is already the current
            // UI.
            if (UIMgr.Instance.GetCurrentOpenedUIName() != "FactoryUI")
            {
                EntranceSceneCtrl.Instance.SendEvent((int)GridClickType.Field, tableData.GridID);
            }
        }
        else if (tutorialIndex == TutorialModel.Index_IntroTownHall)
        {
            UIMgr.Instance.PopToHomePage();
        }
        else if (tutorialIndex == TutorialModel.Index_OpenWareHouse)
        {
            // The warehouse arrow is placed 200 local units above the warehouse building's current
            // grid rather than the table grid.
            int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID((int)BuildingID.Warehouse);
            Vector3 gridPos = MapBase.GetGridPosById(gridID);
            indicator.arrow.transform.position = gridPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_OpenTradeMarket)
        {
            Vector3 gridIDPos = MapBase.GetGridPosById(tableData.GridID);
            indicator.arrow.transform.position = gridIDPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_OpenAdvanceOrder)
        {
            Vector3 gridIDPos = MapBase.GetGridPosById(tableData.GridID);
            indicator.arrow.transform.position = gridIDPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_OpenOilWell)
        {
            Vector3 gridIDPos = MapBase.GetGridPosById(tableData.GridID);
            indicator.arrow.transform.position = gridIDPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }
        else if (tutorialIndex == TutorialModel.Index_OpenBlackMarket)
        {
            Vector3 gridIDPos = MapBase.GetGridPosById(tableData.GridID);
            indicator.arrow.transform.position = gridIDPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }

        // Runs only while the renew-resources panel exists and has entries. The target is the
        // first tutorial renew structure's grid, or 0 if there is none. The vertical offset grows
        // with camera zoom: an orthographicSize of 7 gives 7 × 0.5 / 3.5 = 1 world unit, and the
        // help-button step uses 1.5 of that.
        if (PanelRenewResourcesUICtrl.Instance != null && (PanelRenewResourcesUICtrl.BioInfo.Count > 0 ))
        {
            int gridID = 0;
            if(PlayerDate.Instance.RenewableResourcesInstance.tutorialRenewStruct.Count >0)
                 gridID = PlayerDate.Instance.RenewableResourcesInstance.tutorialRenewStruct[0].mGird;
            Vector3 targetGridPos = MapBase.GetGridPosById(gridID);
            // z is set to 0 so the indicator stays on the map plane.
            Vector3 targetPoint = new Vector3(targetGridPos.x, targetGridPos.y, 0);
            float y = AppMgr.Instance.mainCamera.orthographicSize * 0.5f / 3.5f;


            if (tutorialIndex == TutorialModel.Index_ClickRenewResources)
            {
                UIMgr.Instance.PopToHomePage();
                indicator.transform.position = targetPoint + Vector3.up * y;

            }
            else if (tutorialIndex == TutorialModel.Index_ClickRenewResourcesHelpButton)
            {
                indicator.transform.position = targetPoint + Vector3.up * y * 1.5f;
            }
            else if (tutorialIndex == TutorialModel.Index_RenewResourcesTalk3)
            {
                // Sends the friend-help request for the renewable grid, and RequestHelpFinish
                // handles the reply.
                NetMgr.Client_Request_Friend_HelRenew(gridID, RequestHelpFinish);
                SoundMgr.Instance.PlaySound("UI_tap", false, null);
            }
            else if (tutorialIndex == TutorialModel.Index_ClickAddFriendButton)
            {
                UIEventManger.Instance.SendEvent((int)UIEvent.MAIN_BUTTON_FRIEND, transform);
                UIMgr.Instance.ShowUI("PanelFriendUI", typeof(PanelFriendUICtrl),true);
                
            }
        }

        // The table flags control the overlay, where 1 means on. A SpeakIndex of -1 means the step
        // has no dialog.
        tutorialBlock.SetActive(tableData.ScreenBlock == 1);

        tutorialMask.SetActive(tableData.ScreenMask == 1);

        tutorialDialog.gameObject.SetActive(tableData.SpeakIndex != -1);
        if (tutorialDialog.gameObject.activeSelf)
        {
            // Only steps with a dialog change CurrentActiveSection, which the dialog button then
            // advances.
            TutorialModel.CurrentActiveSection = (TutorialSection)tableData.Section;

            if (tutorialDialogTweener != null)
            {
                tutorialDialogTweener.Kill(false);
            }

            // The dialog starts one height below its anchor and rises to y = 0 over 0.3 s.
            tutorialDialog.anchoredPosition = new Vector2(0, -tutorialDialog.sizeDelta.y);
            tutorialDialogTweener = tutorialDialog.DOAnchorPosY(0, 0.3f);

            if (tutorialIndex == TutorialModel.Index_FinishLimit)
            {
                // The FinishLimit line is passed through string.Format with the player's name as
                // its argument.
                speakerContentText.text = string.Format(TableMgr.GetLanguageValue(tableData.SpeakIndex), GamePlayerModel.UserData.Name);
            }
            else
            {
                speakerContentText.text = TableMgr.GetLanguageValue(tableData.SpeakIndex);
            }
        }
        else
        {
            //如果对话框关闭 则说明有下一步进行 则如果没有下一步了 就唤醒新步骤
            if (UIMgr.Instance.GetCurrentOpenedUIName() == "PanelInfoFloatUICtrl")
            {
                CheckToShowUnlockTutorial();
            }
        }
    }

    /// <summary>
    /// 帮助访问的时候接受代码奖励
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucced"></param>
    public void RequestHelpFinish(int msgID, object data, bool isSucced)
    {
        if (isSucced)
        {

            TDGAModel.UserDefineEvent(SelfEvent.requestHelpWater);
            BuildingManager.Instance.SendEvent((int)UIEvent.CollectionBuildingClicked, PlayerDate.Instance.RenewableResourcesInstance.tutorialRenewStruct[0],
                    (int)RenewBuildingInteractionTpye.TutorialByFrienHelp);
        }
    }

    /// <summary>
    /// 根据教程章节获取当前的箭头
    /// </summary>
    /// <param name="section"></param>
    /// <returns></returns>
    public TutorialIndicator GetSectionActiveIndicator(TutorialSection section)
    {
        if (sectionActiveIndicator.ContainsKey(section))
        {
            return sectionActiveIndicator[section];
        }

        return null;
    }

    /// <summary>
    /// 隐藏所有教程章节的当前的箭头
    /// </summary>
    public void HideAllActiveIndicator()
    {
        foreach (var item in sectionActiveIndicator)
        {
            if (item.Value != null)
            {
                item.Value.Hide();
            }
        }
    }

    /// <summary>
    /// 显示所有教程章节的当前的箭头
    /// </summary>
    public void ShowAllActiveIndicator()
    {
        foreach (var item in sectionActiveIndicator)
        {
            if (item.Value != null)
            {
                item.Value.Show();
            }
        }
    }

    /// <summary>
    /// 检测当前是否要开启新教程章节
    /// </summary>
    public void CheckToShowTutorial()
    {
        Array sectionArray = Enum.GetValues(typeof(TutorialSection));
        foreach (TutorialSection section in sectionArray)
        {
            if (!unlockSectionList.Contains(section) && TutorialModel.IsTutorialUnlockAndNotComplete(section))
            {
                unlockSectionList.Add(section);
            }
        }

        CheckToShowUnlockTutorial();
    }

    /// <summary>
    /// 检测已经解锁的章节，显示下一步
    /// </summary>
    private void CheckToShowUnlockTutorial()
    {
        if (unlockSectionList.Count > 0)
        {
            TutorialSection section = unlockSectionList[0];
            unlockSectionList.RemoveAt(0);

            int index = TutorialModel.tutorialIndexDict[section];
            TutorialTableData tableData = TableMgr.Instance.GetTutorialTableData(index);

            if (index >= TutorialModel.Index_SkipField1 && index <= TutorialModel.Index_ReapField6)
            {
                Vector3 targetGridPos = MapBase.GetGridPosById(tableData.GridID);
                cameraMoveTweener = MapMgr.Instance.MoveCamera(targetGridPos, 1.2f, () =>
                {
                    ShowStep(index);
                });
            }
            else
            {
                ShowStep(index);
            }
        }
    }

    /// <summary>
    /// 当处于说明仓库提升阶段 则可根据仓库位置修改指引
    /// </summary>
    public void RefreshWareHouseArrowPos()
    {
        if (TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse) == TutorialModel.Index_OpenWareHouse)
        {
            TutorialIndicator indicator = indicatorDict[TutorialModel.Index_OpenWareHouse];
            int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID((int)BuildingID.Warehouse);
            Vector3 gridPos = MapBase.GetGridPosById(gridID);
            indicator.arrow.transform.position = gridPos;
            indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
        }
    }

    /// <summary>
    /// 展现在编辑模式中 选择的仓库的引导箭头指向
    /// </summary>
    private void RefreshWareHouseArrowPosInfo()
    {
        if (GameData.GameState == GameState.EditBuilding)
        {
            if (TerrMap.Instance.selectItem.position.x > 0  && TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse) == TutorialModel.Index_OpenWareHouse)
            {
                TutorialIndicator indicator = indicatorDict[TutorialModel.Index_OpenWareHouse];
                int gridID = MapBase.GetGridIdByPos(TerrMap.Instance.selectItem.position);
                Vector3 gridPos = MapBase.GetGridPosById(gridID);
                indicator.arrow.transform.position = gridPos;
                indicator.arrow.transform.localPosition += new Vector3(0, 200, 0);
            }
        }
    }


    /// <summary>
    /// 持续刷新箭头状态
    /// </summary>
    private void RefreshIndicatorState()
    {
        if (isDataInitialized)
        {
            //在界面间切换时仍然保持唯一显示
            int openBuildingShopIndex = TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField);
            // The building-shop arrows show only while the floating info panel is the current UI,
            // so they stay put when switching screens.
            if (openBuildingShopIndex == TutorialModel.Index_OpenBuildingShopForDecoration ||
                openBuildingShopIndex == TutorialModel.Index_OpenBuildingShopForFarm)
            {
                //建筑商店开启
                TutorialIndicator indicator = indicatorDict[openBuildingShopIndex];
                bool isInUI = UIMgr.Instance.GetCurrentOpenedUIName() == "PanelInfoFloatUICtrl";
                if(isInUI && GameData.curPlayerModel == PlayerModel.None)
                {
                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
            //是否到达打开建筑商店手动建造
            int startBuildShopIndex = TutorialModel.GetSectionIndex(TutorialSection.Operahouse);
            // The build-button arrow is hidden while a building-shop step of ExtendPlantField is
            // pending, so only one arrow is visible at a time.
            if (startBuildShopIndex == TutorialModel.Index_ClickBuildingButton)
            {
                //打开建筑界面
                TutorialIndicator indicator = indicatorDict[startBuildShopIndex];
                bool isInUI = UIMgr.Instance.GetCurrentOpenedUIName() == "PanelInfoFloatUICtrl";
                if (isInUI && GameData.curPlayerModel == PlayerModel.None)
                {
                    if (openBuildingShopIndex == TutorialModel.Index_OpenBuildingShopForDecoration ||
                        openBuildingShopIndex == TutorialModel.Index_OpenBuildingShopForFarm)
                    {
                        indicator.Hide();
                    }
                    else
                    {
                        indicator.Show();
                    }
                }
                else
                {
                    indicator.Hide();
                }
            }
            //调拨单设置中派订单
            int fillIntermediateOrder = TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder);
            // A box is chosen only for ship 0 while the order UI is active and not switching ships
            // or moving boxes. The first pass prefers an active box that can be completed. The
            // second pass runs only if none was found and takes an active empty box. The arrow
            // goes 102 units above it; if neither pass matches, the arrow keeps its last spot but
            // is still shown.
            if (fillIntermediateOrder == TutorialModel.Index_ChooseIntermediateBox)
            {
                TutorialIndicator indicator = indicatorDict[fillIntermediateOrder];
                IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");
                
                if (ui != null && ui.CurrentShip != null && ui.IsActive && ui.CurrentShip.ShipData.ShipID == 0 &&
                        !ui.IsShipSwitching && !ui.IsBoxMoving && GameData.curPlayerModel == PlayerModel.None)
                {
                    bool commitMission = false;
                    for (int i = 0; i <= 5; i++)
                    {
                        if (ui.BoxDict[i].gameObject.activeSelf && ui.BoxDict[i].BoxData.IsCanComplete)
                        {
                            commitMission = true;
                            sectionActiveIndicator[TutorialSection.IntermediateOrder].arrow.transform.position = ui.BoxDict[i].transform.position;
                            sectionActiveIndicator[TutorialSection.IntermediateOrder].arrow.transform.localPosition += new Vector3(0, 102, 0);
                            break;
                        }
                    }

                    for (int i = 0; i <= 5; i++)
                    {
                        if (ui.BoxDict[i].gameObject.activeSelf && !commitMission && ui.BoxDict[i].gameObject.activeSelf && ui.BoxDict[i].BoxData.IsEmpty)
                        {
                            sectionActiveIndicator[TutorialSection.IntermediateOrder].arrow.transform.position = ui.BoxDict[i].transform.position;
                            sectionActiveIndicator[TutorialSection.IntermediateOrder].arrow.transform.localPosition += new Vector3(0, 102, 0);
                            break;
                        }
                    }
                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
            //指向仓库一键填充按钮
            if (fillIntermediateOrder == TutorialModel.Index_FillIntermediateBox)
            {
                TutorialIndicator indicator = indicatorDict[fillIntermediateOrder];
                IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");
                if (ui != null)
                {
                    // The arrow points at the self-fill button from 180 units to its left. It is
                    // repositioned whenever the order UI exists, even if the indicator is then
                    // hidden.
                    indicator.arrow.transform.position = ui.boxTip.selfFillButton.transform.position;
                    indicator.arrow.transform.localPosition += new Vector3(-180, 0, 0);
                }
                if (ui != null && GameData.curPlayerModel == PlayerModel.None)
                {
                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
            //指向派送按钮
            if (fillIntermediateOrder == TutorialModel.Index_SendShip)
            {
                TutorialIndicator indicator = indicatorDict[fillIntermediateOrder];
                IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");

                // The send-ship arrow uses the same conditions as the box choice: ship 0, UI
                // active, not switching ships or moving boxes.
                if (ui != null && ui.CurrentShip != null && ui.IsActive && ui.CurrentShip.ShipData.ShipID == 0 &&
                        !ui.IsShipSwitching && !ui.IsBoxMoving && GameData.curPlayerModel == PlayerModel.None)
                {

                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
            //指向请求帮助按钮
            int requestFriendHelp = TutorialModel.GetSectionIndex(TutorialSection.RequestFriendHelp);
            if (requestFriendHelp == TutorialModel.Index_RequestFriendHelp)
            {
                TutorialIndicator indicator = indicatorDict[requestFriendHelp];
                IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");

                // The request-help arrow appears only while the box tip is displayed and the
                // current ship can request help, placed 180 units left of the help button.
                if (ui != null && ui.boxTip.IsDisplaying && ui.CurrentShip.ShipData.IsCanRequestHelp
                        && GameData.curPlayerModel == PlayerModel.None)
                {
                    indicator.Show();
                    indicator.arrow.transform.position = ui.boxTip.requestHelpButton.transform.position;
                    indicator.arrow.transform.localPosition += new Vector3(-180, 0, 0);
                }
                else
                {
                    indicator.Hide();
                }
            }
            //指向仓库升级主按钮
            int upgradeWarehouse = TutorialModel.GetSectionIndex(TutorialSection.UpgradeWarehouse);
            if (upgradeWarehouse == TutorialModel.Index_UpgradeWareHouse)
            {
                TutorialIndicator indicator = indicatorDict[upgradeWarehouse];
                WarehouseUICtrl ui = UIMgr.Instance.GetUI<WarehouseUICtrl>("WarehouseUI");

                // The upgrade arrow shows only while the warehouse UI is active.
                if (ui != null && ui.IsActive && GameData.curPlayerModel == PlayerModel.None)
                {
                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
            //指向好友节点
            int visitNPCIsland = TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland);
            if (visitNPCIsland == TutorialModel.Index_ClickFriendButton)
            {
                TutorialIndicator indicator = indicatorDict[visitNPCIsland];
                // The friend-button arrow shows only while the floating info panel is the current
                // UI.
                bool isInUI = UIMgr.Instance.GetCurrentOpenedUIName() == "PanelInfoFloatUICtrl";
                if (isInUI && GameData.curPlayerModel == PlayerModel.None)
                {
                    indicator.Show();
                }
                else
                {
                    indicator.Hide();
                }
            }
        }
    }
}
