/*
 * Runs a farm-field popup for one grid. OnShow reads the grid's PlantingData and picks a mode:
 * harvest when the grid is ripe, planting when it is idle, and a diamond skip image while it is
 * growing. Planting, fishing, harvesting and skipping first check local resources, then put the
 * grid in GridCallbackList and send a network request. The matching Req* callback applies the
 * server's answer to PlantingfieldModel, the warehouse and the player data, then takes the grid
 * out of the list. PlantingfieldModel's accumulative counters hold gold, materials and warehouse
 * space between a request and its reply. HandleEvent fills the seed list, closes the panel on
 * warehouse changes and sends skip requests that arrive as events.
 */
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;



/// <summary>
/// 种植面板UIsa
/// </summary>
public class PlantingfieldUICtrl : UGUIUIBase, IEventListener
{
    /// <summary>
    /// OnShow writes 0 to UIType for a ripe grid and 1 for an idle grid. It writes -1 while the
    /// grid is growing and -2 when there is no data.
    /// </summary>
    public const int UI_TYPE_HARVEST = 0;
    public const int UI_TYPE_PLANTING = 1;

    /// <summary>
    /// Awake sets this, so it always refers to the most recently awakened panel.
    /// </summary>
    public static PlantingfieldUICtrl instance;

    /// <summary>
    /// The setter stores the value and raises Event_PlantingTypeChange only when a handler is
    /// subscribed. Without a subscriber the getter keeps its previous value, and the UIType checks
    /// in OnShow read that previous value.
    /// </summary>
    public static int UIType
    {
        get { return PlantingfieldUICtrl.uiType; }
        set
        {
           if(PlantingfieldUICtrl.Event_PlantingTypeChange!=null)
            {
                PlantingfieldUICtrl.uiType = value;
                PlantingfieldUICtrl.Event_PlantingTypeChange(UIType);
            }
        }
    }

    // properties.
    public int CurrentGridID
    {
        get { return this.currentGridID; }
    }

    #region 美术字段播放动画

    /// <summary>
    /// 当前类型，待种植
    /// </summary>
    public FindComponent mPlanting;

    /// <summary>
    /// /当前类型 预收获
    /// </summary>
    public FindComponent mharvest;

    //进度条
    public FindComponent mHorizontalScrollbar;

    // 动画控制
    private UIAppearAnimation SelfAnimation;

    // ========================
    // 内容区域
    // ========================
    /// <summary>
    /// 商品的Mount data
    /// </summary>
    public List<KeyValuePair<int,bool>> KeyMount = new List<KeyValuePair<int,bool>>();

    /// <summary>
    /// 商品列表的滚动内容
    /// </summary>
    public UIWrapContentField UIContent;

    //加速跳过图标
    public SkipImageCommon skipImage;

    /// <summary>
    /// Each request builder and reply handler assigns a new value here before reading it, so it
    /// carries nothing from one call to the next.
    /// </summary>
    private PlantingData temporaryData;
    /// <summary>
    /// Set in ReqPlantingUseDiamond from the grid's remaining time when the reply arrives. That
    /// amount is charged to the player and reported to TDGAModel.
    /// </summary>
    private int NeedDiamond;
    /// <summary>
    /// Grids with a request still waiting for a reply. A grid is added just before sending and
    /// removed in the reply handler. Event_GridChange renames entries and Event_InitData clears the
    /// list. While a grid is listed, every request method returns early for it.
    /// </summary>
    private List<int> GridCallbackList = new List<int>();

    //当前界面类型：0收获，1种植，-1生长中，-2无数据
    static int uiType;

    /// <summary>
    /// Grid id passed to the latest OnShow call; the skip and refresh paths act on this grid.
    /// </summary>
    int currentGridID;

    /// <summary>
    /// Besides notifying listeners, having a subscriber here is what allows the UIType setter to
    /// store its value at all.
    /// </summary>
    public static Action<int> Event_PlantingTypeChange=null;

    /// <summary>
    /// Found in Start. ChangeOneBoxState refuses to plant while this object is active.
    /// </summary>
    GameObject panelInfoUICtrlCtrlGame;

    /// <summary>
    /// Written by ChangeOneBoxState's shortage path as missing count times diamond price. The fish
    /// branch of Skip_Planting_ReqNet later reports it as the diamond cost.
    /// </summary>
    private int consumptionOfDiamond;

    //界面的UI名字s
    private List<string> mFindNames = new List<string>()
    {
        "Planting", 
        "harvest",
        "harvestBackGround",
        "Viewport",
        "HorizontalScrollbar",
    };

    #endregion 美术字段播放动画

    #region 构造函数
    public PlantingfieldUICtrl()
    {

    }
    #endregion 构造函数

    #region 操作函数
    /// <summary>
    /// Called for each found component and matched by GameObject name. "Planting" and
    /// "harvestBackGround" get the same down and up handlers. "Viewport" has no branch here;
    /// OnCreate looks it up under mPlanting instead.
    /// </summary>
    protected override void OnUGUIComponentInit(FindComponent com)
    {

        if (com.CacheGameobject.name == mFindNames[0])
        {
            this.mPlanting = com;
            com.GetListener().onDown = OnmPlantingDown;
            com.GetListener().onUp = OnmPlantingUp;

        }

        else if (com.CacheGameobject.name == mFindNames[1])
        {

            this.mharvest = com;

        }

        else if (com.CacheGameobject.name == mFindNames[2])
        {
            com.GetListener().onDown = OnmPlantingDown;
            com.GetListener().onUp = OnmPlantingUp;
        }

        else if (com.CacheGameobject.name == mFindNames[4])
        {
            this.mHorizontalScrollbar = com;

        }
    }

    /// <summary>
    /// Gives the base class the mFindNames list through this override.
    /// </summary>
    protected override List<string> FindNames
    {
        get { return mFindNames; }
    }



    /// <summary>
    /// Registers with UIEventManger for the three event ids that HandleEvent switches on.
    /// </summary>
    private void Awake()
    {
        UIEventManger.Instance.AttachEventNode(this);
        this.AttachEventListener(
            new ushort[]
            {
                (ushort)Tutorial_Infos.Event_Enum.Building_Plant_Harvest_Showing,
                (ushort)Warehouse_Data.Event_Enum.Warehouse_Data_Chanage,
                (ushort)SkipPlanting.Event_Enum.Skip_Planting_ReqNet
            },
            this);
        instance = this;
    }


    
    private void Start()
    {
        // Needs a PanelInfoUICtrlCtrl in the scene. FindObjectOfType returns null when there is
        // none, and the chained GetComponent would then throw. Index 1 of its animation targets is
        // the object ChangeOneBoxState tests.
        panelInfoUICtrlCtrlGame = UnityEngine.Object.FindObjectOfType<PanelInfoUICtrlCtrl>().GetComponent<UIAppearAnimation>().Tagerttransform[1].gameObject;
    }

    protected override void OnCreate()
    {
        // Requires mPlanting to be set by OnUGUIComponentInit first. The scroll list is found as
        // the Viewport child of the planting panel.
        UIContent = mPlanting.transform.Find("Viewport").GetComponent<UIWrapContentField>();
        SelfAnimation = this.GetComponent<UIAppearAnimation>();
        UIContent.onInitializeItem = onInitializeItem;

        //增加新的事件
        PlantingfieldModel.Event_GridChange += Event_GridChange;
        // Each call to OnCreate adds another subscription to both model events.
        PlantingfieldModel.Event_InitData += Event_InitData;
    }


    /// <summary>
    /// Fills the pooled item Go for slot Index from KeyMount. Slots at or beyond KeyMount.Count are
    /// left as they are. Both branches set the same sprite, key and lock flag; only the material
    /// differs.
    /// </summary>
    private void onInitializeItem(GameObject Go, int Index)
    {
        if (KeyMount.Count>Index)
        {
            // A true Value gets the outline material loaded from Resources. A false Value gets the
            // shared grey material.
            if (KeyMount[Index].Value==true)
            {
                Go.GetComponent<TintFieldImageButton>().TagertGameObject.GetComponent<Image>().sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(KeyMount[Index].Key.ToString());

                //赋值
                Go.GetComponent<TintFieldImageButton>().KeyValue = KeyMount[Index].Key;
                Go.GetComponent<TintFieldImageButton>().IsLock = KeyMount[Index].Value;

                Go.GetComponent<TintFieldImageButton>().TagertGameObject.GetComponent<Image>()
                    .material = Resources.Load<Material>("Material/2DOutline");
            }
            else
            {
                Go.GetComponent<TintFieldImageButton>().TagertGameObject.GetComponent<Image>().sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(KeyMount[Index].Key.ToString());

                //赋值
                Go.GetComponent<TintFieldImageButton>().KeyValue = KeyMount[Index].Key;
                Go.GetComponent<TintFieldImageButton>().IsLock = KeyMount[Index].Value;

                Go.GetComponent<TintFieldImageButton>().TagertGameObject.GetComponent<Image>()
                    .material = GameData.mPutGreyMaterial;
            }


            //图标设为原生
            Go.GetComponent<TintFieldImageButton>().TagertGameObject.GetComponent<Image>().SetNativeSize();
        }
    }

    /// <summary>
    /// param1 must be a boxed int grid id; the cast a few lines down throws for anything else.
    /// </summary>
    protected override void OnShow(object param1)
    {
        // The skip image is hidden first, so only the growing branch shows it again.
        if(this.skipImage!=null)
        {
            skipImage.gameObject.SetActive(false);

        }
        Input.multiTouchEnabled = true;
        GameData.GameState = GameState.PlantingAndHarvest;

        //这是一个动画
        mHorizontalScrollbar.GetComponent<CanvasGroup>().alpha = 1.0f;

        this.currentGridID = (int)param1;
        // Stores the building id of the shown grid. ChangeOneBoxState plants only into grids whose
        // building id matches it.
        CurrentOpenType=PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(currentGridID);

        // A null result means the grid has no record, which gives mode -2. In that mode none of
        // the branches below runs.
        PlantingData temp = PlantingfieldModel.JugeCurrentUIType(currentGridID);

        if (temp == null)
        {
            UIType = -2;
        }
        //判断为Harvest（收获）界面
        else if (temp.State == RALREREL.Farmland_status.FARMLAND_STATUS_RIPE)
        {
            UIType = 0;
        }

        else if (temp.State == RALREREL.Farmland_status.FARMLAND_STATUS_IDLE)
        {
            UIType = 1;
        }
            //判断为生长中
        else
        {
            // The skip image is taken from the pool once and reused on later shows.
            if (skipImage == null)
            {
                skipImage = EntranceSceneCtrl.Instance.simplePool.GetGo<SkipImageCommon>();
            }

            //获取商品的信息
            productinfo temp2 = TableMgr.Instance.GetProductinInfoById(temp.ProductID);
            // End time is the remaining time added to the server timestamp. For example, 120
            // remaining with a timestamp of 1000 gives 1120.
            int endtime = (int) temp.JishiTime.GetRemainingTime() + GameData.mServerTimestamp;
            skipImage.myScript.progressBar(
                endtime,
                temp2.putTime,
                TableMgr.GetLanguageValue(temp2.productName),
                null
                );

            skipImage.SetPos(MapBase.GetGridPosById(temp.Grid));
     
            UIType = -1;
        }

        // This branch reads UIType back, so it depends on the setter having stored the value
        // above.
        if (UIType == 1)
        {
            UIEventManger.Instance.SendEvent(
            (int)Tutorial_Infos.Event_Enum.Building_Plant_Harvest_Opened, null, null);

            // Target 0 is grown from scale zero when it is collapsed; otherwise it is only
            // re-enabled. SmallToScale is then run on target 1. The harvest branch below does the
            // same with the indexes swapped.
            if (SelfAnimation.Tagerttransform[0].localScale.x == 0)
            {
                SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null);
            }
            else
            {
                SelfAnimation.Tagerttransform[0].gameObject.SetActive(true);
            }
            SelfAnimation.PlayAnimationField(UIAppearAnimationEnum.SmallToScale, 1, 0, 0);
            // Sends the grid id to the scene controller after the planting panel is set up.
            EntranceSceneCtrl.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant, currentGridID);

        }
        else if (UIType == 0)
        {
            UIEventManger.Instance.SendEvent(
                (int)Tutorial_Infos.Event_Enum.Building_Plant_Harvest_Opened, null, null);


            if (SelfAnimation.Tagerttransform[1].localScale.x == 0)
            {
                SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null);
            }
            else
            {
                SelfAnimation.Tagerttransform[1].gameObject.SetActive(true);
            }
            SelfAnimation.PlayAnimationField(UIAppearAnimationEnum.SmallToScale, 0, 0, 0);

            // Tells HarvestDrag which grid to point at and limits dragging to the highlighted
            // field.
            HarvestDrag.TipGridId = currentGridID;                  // 备注 此项是显示手指提示的
            HarvestDrag.IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;

        }
        else if (UIType == -1)
        {
            // While growing, both panels are hidden and only the skip image is clickable. Its
            // click goes to SkipImageOnClick.
            skipImage.gameObject.SetActive(true);
            skipImage.myComponent.GetListener().onClick = SkipImageOnClick;
            mPlanting.gameObject.SetActive(false);
            mharvest.gameObject.SetActive(false);


        }

    }


    /// <summary>
    /// The indexer throws when currentGridID has no record. The cost comes from the remaining time.
    /// When it is above the player's diamonds, the not-enough panel opens with type 1 and the popup
    /// closes. Otherwise GetOneBoxStateNow sends the skip request.
    /// </summary>
    public void SkipImageOnClick(GameObject a)
    {
        PlantingData mountPlayerData = PlantingfieldModel.BothPlantDict[currentGridID];
        SoundMgr.Instance.PlaySound("UI_tap");
        int needCost = ComUtil.GetSkipDiamondByTime((int)mountPlayerData.JishiTime.GetRemainingTime());
        if (needCost > GamePlayerModel.UserData.Diamond)
        {
            //显示钻石不足界面
            infoStruct logInfo = new infoStruct(null, 1, this.transform, needCost);
            UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_Show, logInfo, null);
            CloseUI();
        }
        else
        {

            GetOneBoxStateNow(currentGridID);
            EntranceSceneCtrl.Instance.SendEvent((int)EntranceScene_Event.CloseSkipPlantingType);
        }
    }

    /// <summary>
    /// Resets the drag and press flags of HarvestDrag and TintFieldImageButton so that no gesture
    /// continues after the panel hides.
    /// </summary>
    protected override void OnHide(object param1)
    {
        if(skipImage!=null)
        {
            skipImage.gameObject.SetActive(false);
        }
        BuildingManager.Instance.SendEvent((int)BuildingMode.Event_Enum.Building_Type_Not_Show);
        HarvestDrag.IS_DRAGGING = false;
        TintFieldImageButton.StartDragGesture = false;
        TintFieldImageButton.IsPointDown = false;
    }

    public void OnmPlantingDown(GameObject go)
    {

    }

    public void OnmPlantingUp(GameObject go)
    {

    }

    public void OnPublicClick(GameObject go)
    {

    }

    private void OnPublicPress(GameObject go, bool state)
    {

    }


    /// <summary>
    /// The GameObject parameter is not read.
    /// </summary>
    private void CloseThisUI(GameObject go)
    {
        BuildingManager.Instance.SendEvent((int)BuildingMode.Event_Enum.Building_Type_Not_Show);
        UIMgr.Instance.HideUI(UIName);
    }


    /// <summary>
    /// Hides the skip image and starts the shrink animation before UIMgr hides the panel.
    /// </summary>
    public void CloseUI(int Type = 0)
    {
        if (this.skipImage != null)
        {
            skipImage.gameObject.SetActive(false);

        }
        SelfAnimation.PlayAnimationToSmall();
        CloseThisUI(this.gameObject);
    }


    /// <summary>
    /// 种植
    /// </summary>
    public bool ChangeOneBoxState(int grid, int KeyValue, out int SelfState)
    {
        // Returns true once resources are enough and the dispatch on type has run; SelfState stays
        // 0. It returns false with SelfState 0 when a guard refuses: the info panel is open, a
        // request is already waiting, there is no record, the grid is not idle, or the building
        // differs. It returns false with SelfState 1 when resources are short.
        SelfState = 0;
        if (panelInfoUICtrlCtrlGame.activeSelf == true)
            return false;
        if (GridCallbackList.Contains(grid))
            return false;
        if (PlantingfieldModel.BothPlantDict.ContainsKey(grid))
        {
            PlantingData mountPlayerData = PlantingfieldModel.BothPlantDict[grid];
            int Id=PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(grid);
            //需要判断，种植的时候状态是否已经发生了变化
            if (mountPlayerData.State == RALREREL.Farmland_status.FARMLAND_STATUS_IDLE)
            {
                if (this.CurrentOpenType == Id)
                {
                    //判断当前的商品或者鱼的数组是否充足
                    if (JugeCurrentMountIssufficient(KeyValue))
                    {
                        //判断是捕鱼还是种子
                        if (mountPlayerData.DATA_TYPE == PLANTDATATYPE.PLANT)
                        {

                          
                            //创建对象
                            temporaryData = new PlantingData();

                            //初始化值
                            temporaryData.Grid = mountPlayerData.Grid;
                            temporaryData.ProductID = KeyValue;
                            // The grid is listed before the send, so repeated taps are refused
                            // until ReqPlanting removes it.
                            GridCallbackList.Add(temporaryData.Grid);

                            //发送给服务器
                            RALREREL.Client_request_plant kk = PlantingData.PlantConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING, temporaryData);
                            NetMgr.Instance.Send(
                                (int)APPMessageID.CLIENT_MESSAGEID_PLANT,
                                kk,
                                ReqPlanting);
                        }
                        else if (mountPlayerData.DATA_TYPE == PLANTDATATYPE.FISH)
                        {
                            //发送给服务器
                            //创建对象
                            temporaryData = new PlantingData();
                            temporaryData.Grid = mountPlayerData.Grid;
                            temporaryData.ProductID = KeyValue;
                            GridCallbackList.Add(temporaryData.Grid);
                            // The false flag marks a normal fishing request. The diamond skip path
                            // in HandleEvent passes true and gets its reply in
                            // ReqFinshingUseDiamond.
                            RALREREL.Client_request_fisher kk = PlantingData.FishConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING, temporaryData, false);
                            NetMgr.Instance.Send(
                                (int)APPMessageID.CLINET_MESSAGEID_FISHING,
                                kk,
                                ReqFinshing);
                        }

                        else
                        {
                            Log.Error.Invoke("不能区别类型");
                        }

                        return true;

                    }
                    else
                    {


                        //取得不够的东西
                        productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(KeyValue);
                        List<int> values = new List<int>();

                        //填写参数
                        //图片   商品 4格
                        int[] temp = _productIdItem2.oneId;
                        // oneId holds pairs of id and count. Each material pair appends four
                        // entries: id, available, required and missing. Available is the warehouse
                        // count minus the amount reserved for fishing. For example, 2 in stock
                        // with 1 reserved and 5 required gives available 1 and missing 4.
                        for (int i = 0; i < temp.Length; i += 2)
                        {
                            if (temp[i] != (int)Currency.Gold)
                            {
                                values.Add(temp[i]);
                                if (PlantingfieldModel.AccumulativeNumericalFish.ContainsKey(temp[i]))
                                {
                                    values.Add(WarehouseModel.GetItemCount(temp[i]) - PlantingfieldModel.AccumulativeNumericalFish[temp[i]]);
                                }

                                else
                                {
                                    values.Add(WarehouseModel.GetItemCount(temp[i]));
                                }
                                values.Add(temp[i + 1]);
                                if (PlantingfieldModel.AccumulativeNumericalFish.ContainsKey(temp[i]))
                                {
                                    values.Add((temp[i + 1] - WarehouseModel.GetItemCount(temp[i]) + PlantingfieldModel.AccumulativeNumericalFish[temp[i]]));
                                }
                                else
                                {
                                    values.Add(temp[i + 1] - WarehouseModel.GetItemCount(temp[i]));
                                }

                                int[] aaa = new int[2];
                                aaa[0] = grid;
                                aaa[1] = KeyValue;

                                //计算扣除的钻石
                                int cost = TableMgr.Instance.GetProductinInfoById(values[0]).diamondPrices;
                                // values[0] and values[3] always belong to the first pair. With
                                // missing 4 and a price of 3, consumptionOfDiamond becomes 12. The
                                // shortage event is sent once per pair, and the list grows each
                                // time.
                                consumptionOfDiamond = Mathf.Abs(values[3]) * cost;



                                infoStruct logInfo2 = new infoStruct(values, 0, this.transform, 0);
                                UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_ShowLackMaterial, logInfo2, aaa);
                            }
                            else
                            {
                                int[] aaa = new int[2];
                                aaa[0] = grid;
                                aaa[1] = KeyValue;

                                // Gold needed is the price plus the gold already reserved. For
                                // example, a price of 50 with 30 reserved shows 80.
                                int needNum = Mathf.Abs(temp[i + 1] + PlantingfieldModel.AccumulativeNumericalPlanting);
                                infoStruct logInfo2 = new infoStruct(null, 0, this.transform, needNum);
                                UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_Show, logInfo2, aaa);
                            }
                        }

                        // Marks the shortage path, which ends in the false return below.
                        SelfState = 1;
                        /// 材料不足提示界面
                    }
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Written in OnShow with the building id of the shown grid.
    /// </summary>
    public int CurrentOpenType;

    /// <summary>
    /// 收获 
    /// </summary>
    public bool GetOneBoxState(object _JianZhuId2)
    {
        // The object argument must be a boxed int grid id. Harvest is refused while the grid waits
        // for a reply, or when it has no ripe record.
        if (GridCallbackList.Contains((int)_JianZhuId2))
            return false;
        if (PlantingfieldModel.BothPlantDict.ContainsKey((int)_JianZhuId2))
        {
            PlantingData mountPlayerData = PlantingfieldModel.BothPlantDict[(int)_JianZhuId2];
            if (mountPlayerData.State == RALREREL.Farmland_status.FARMLAND_STATUS_RIPE)
            {
                productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(mountPlayerData.ProductID);
                // The first check counts output already reserved by other harvests. For example,
                // capacity 100, stock 90, reserved 5 and output 6 gives 101, which shows the
                // warehouse-full panel.
                if (PlantingfieldModel.AccumulativeNumerical + WarehouseModel.PlayerItemCount + _productIdItem2.outPut > WarehouseModel.Capacity)
                {
                    infoStruct logInfo2 = new infoStruct(null, 0, this.transform, 0);
                    UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_ShowWarehouseFull, logInfo2, null);
                    return false;
                }
                if (_productIdItem2.outPut + WarehouseModel.PlayerItemCount <= WarehouseModel.Capacity)
                {
                    //加上去
                    PlantingfieldModel.AccumulativeNumerical += _productIdItem2.outPut;
                    //判断是捕鱼还是种子
                    if (mountPlayerData.DATA_TYPE == PLANTDATATYPE.PLANT)
                    {
                        //创建对象
                        temporaryData = new PlantingData();

                        //初始化值
                        temporaryData.Grid = mountPlayerData.Grid;
                        temporaryData.ProductID = mountPlayerData.ProductID;
                        GridCallbackList.Add(temporaryData.Grid);
                        //发送给服务器
                        RALREREL.Client_request_plant kk = PlantingData.PlantConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_HARVEST, temporaryData);

                        NetMgr.Instance.Send(
                            (int)APPMessageID.CLIENT_MESSAGEID_PLANT,
                            kk,
                            ReqPlantingToHarvest);
                    }
                    else if (mountPlayerData.DATA_TYPE == PLANTDATATYPE.FISH)
                    {
                        //发送给服务器
                        //创建对象
                        temporaryData = new PlantingData();

                        //初始化值
                        temporaryData.Grid = mountPlayerData.Grid;
                        temporaryData.ProductID = mountPlayerData.ProductID;
                        GridCallbackList.Add(temporaryData.Grid);
                        // Fish harvest is sent with the fishing message id and goes to
                        // ReqFishingToHarvest.
                        RALREREL.Client_request_fisher kk = PlantingData.FishConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_HARVEST, temporaryData);
                        NetMgr.Instance.Send(
                            (int)APPMessageID.CLINET_MESSAGEID_FISHING,
                            kk,
                            ReqFishingToHarvest);
                    }

                else
                    {
                        Log.Error.Invoke("不能区别类型");
                    }
                    return true;

                }
                else
                {
                    infoStruct logInfo2 = new infoStruct(null, 0, this.transform, 0);
                    UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_ShowWarehouseFull, logInfo2, null);
                    return false;
                }

            }
        }

        return false;

    }

    /// <summary>
    /// The indexer throws for a grid with no record. Only a grid in the PLANTING state sends the
    /// diamond skip, which ReqPlantingUseDiamond answers.
    /// </summary>
    public void GetOneBoxStateNow(object _JianZhuId2)
    {
        if (GridCallbackList.Contains((int)_JianZhuId2))
            return;
        PlantingData mountPlayerData = PlantingfieldModel.BothPlantDict[(int)_JianZhuId2];
        if (mountPlayerData.State == RALREREL.Farmland_status.FARMLAND_STATUS_PLANTING)
        {

            //发送给服务器
            RALREREL.Client_request_use_diamond data = PlantingData.UseDiamondConvertToRequestData(mountPlayerData);
            temporaryData = new PlantingData();

            //初始化值
            temporaryData.Grid = mountPlayerData.Grid;
            temporaryData.ProductID = mountPlayerData.ProductID;
            GridCallbackList.Add(temporaryData.Grid);
            NetMgr.Instance.Send(
                (int)APPMessageID.CLIENT_MESSAGEID_USE_DIAMOND,
                data,
                ReqPlantingUseDiamond);

        }
    }

    /// <summary>
    /// 判断当前的商品或者鱼的数组是否充足
    /// </summary>
    public bool JugeCurrentMountIssufficient(int Key)
    {
        // The first oneId entry decides the branch. A non-gold first id means a material list,
        // checked against warehouse stock. An empty list or a gold first id means a gold price,
        // read from index 1.
        productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(Key);
        //里面至少有一个商品，并且商品id不是金币id
        int[] tempIdArray = _productIdItem2.oneId;

        if (tempIdArray.Length != 0 && tempIdArray[0] != (int)Currency.Gold)
        {
            //收获物不充足，返回false
            if (PlantingfieldModel.JugeFinshingState(tempIdArray) == false)
                return false;
            int mount = 0;
            for (int i = 0; i < tempIdArray.Length; i += 2)
            {
                if (WarehouseModel.GetItemCount(tempIdArray[i]) >= tempIdArray[i + 1])
                {
                    mount++;
                }
            }

            // Only when every pair is covered are the materials reserved through AddFinshingData.
            // ReqFinshing releases them with DelFinshingData.
            if (mount == tempIdArray.Length / 2)
            {
                PlantingfieldModel.AddFinshingData(tempIdArray);
                return true;
            }
            return false;

        }
        else
        {
            //金币不足，返回false
            if (tempIdArray.Length == 0)
                return true;
            // With gold 100, 40 reserved and a price of 50, 10 is left, so the check passes. The
            // reservation then becomes 90.
            if (GamePlayerModel.UserData.Gold - PlantingfieldModel.AccumulativeNumericalPlanting - tempIdArray[1] < 0)
                return false;

            if (GamePlayerModel.UserData.Gold >= tempIdArray[1])
            {
                PlantingfieldModel.AccumulativeNumericalPlanting += tempIdArray[1];
                return true;
            }
            return false;

        }
    }

    /// <summary>
    /// 服务器返回的种植结果
    /// </summary>
    public void ReqPlanting(int msgID, object data, bool results)
    {
        // Only the first response entry is read. On success the grid turns active, a crop icon
        // flies to it, and gold is charged from oneId's second entry.
        if (results)
        {
            //把数据转化为自身的数据结构
            RALREREL.Server_response_message result = (RALREREL.Server_response_message)data;

            RALREREL.Server_product_response kk = result.response[0];
            temporaryData = new PlantingData();
            temporaryData.Grid = (int)kk.grid;
            temporaryData.ProductID = (int)kk.product_id;
            productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(temporaryData.ProductID);
            int[] tempIdArray = _productIdItem2.oneId;

            //调整状态
            if (result.response[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                //调整今天种植收获的成功次数

                PlantingfieldModel.PlantingMount++;

                //播放种植音效
                SoundMgr.Instance.PlaySound("plant");

                // The model changes state before the scene is told about it, so listeners see the
                // grid already active.
                PlantingfieldModel.BothPlantDict[temporaryData.Grid].IdleToActiveChangeState(temporaryData.ProductID);
                int[] Message = { temporaryData.ProductID, (int)Building_Changestate.Planting_state };

                BuildingManager.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_IdleToActive, temporaryData.Grid, Message);
                //创建农作物图标
                Plantcrop tempGoldIcon5 = EntranceSceneCtrl.Instance.simplePool.GetGo<Plantcrop>();
                tempGoldIcon5.MoveToTagert(MapBase.GetGridPosById(temporaryData.Grid), ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(temporaryData.ProductID.ToString()));

                //把消耗的东西加上去
                if(tempIdArray.Length!=0)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -tempIdArray[1],MapBase.GetGridPosById(temporaryData.Grid));
                
                
                }

                //教程
                TownHallModel.AddAchievement(AchievementType.Hardwork, 1);
                if (TutorialModel.CurrentIndex >= TutorialModel.Index_PlantField1 && TutorialModel.CurrentIndex <= TutorialModel.Index_PlantField4)
                {
                    TutorialModel.NextStep(TutorialSection.Limit);
                }
            }

            // Runs for every reply, success or failure. It subtracts the same entry that
            // JugeCurrentMountIssufficient added for gold products.
            if (tempIdArray.Length != 0)
            {
                PlantingfieldModel.AccumulativeNumericalPlanting -= tempIdArray[1];
            }

            // The grid is missing here when Event_InitData cleared the list before the reply
            // arrived; that case logs an error.
            if (this.GridCallbackList.Contains((int)kk.grid))
            {
                GridCallbackList.Remove((int)kk.grid);
            }
            else 
            {
                Log.Error.Invoke("服务器反馈的种植格子ID不存在列表中");
            }
        }
    }

    /// <summary>
    /// 服务器返回的收获结果
    /// </summary>
    public void ReqPlantingToHarvest(int msgID, object data, bool results)
    {
        //把数据转化为自身的数据结构
        RALREREL.Server_response_message result = (RALREREL.Server_response_message)data;

        RALREREL.Server_product_response kk = result.response[0];
        temporaryData = new PlantingData();
        temporaryData.Grid = (int)kk.grid;
        // Replaced with the stored record, so ProductID is the crop being harvested. The new
        // object above only carries the grid.
        temporaryData = PlantingfieldModel.BothPlantDict[temporaryData.Grid];
        productinfo _productIdItem = TableMgr.Instance.GetProductinInfoById(temporaryData.ProductID);
        //调整状态

        if (result.response[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
        {
            //调整今天种植收获的成功次数

            PlantingfieldModel.RewardPlantingMount++;

            //播放成功音效
            SoundMgr.Instance.PlaySound("getFarm");

            // Adds the output and experience at the grid position, notifies the scene, then resets
            // the record to idle.
            WarehouseModel.AddItemWithFlyAnimation(temporaryData.ProductID, _productIdItem.outPut, MapBase.GetGridPosById(temporaryData.Grid));

            TownHallModel.RecordTimeLimitAchievement(AchievementType.Abumperharvest, 1);

            //完成投入
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, _productIdItem.putExt, MapBase.GetGridPosById(temporaryData.Grid));

            int[] Message = { temporaryData.Grid, (int)Building_Changestate.Harvest_state };
            BuildingManager.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_MatureToIdle, temporaryData.Grid, Message);

            //设置为初姶状态
            PlantingfieldModel.BothPlantDict[temporaryData.Grid].MatureToIdleChangeState();

            //新手引导的操作
            if (TutorialModel.CurrentIndex >= TutorialModel.Index_ReapField1 && TutorialModel.CurrentIndex <= TutorialModel.Index_ReapField6)
            {
                TutorialModel.NextStep(TutorialSection.Limit);
            }
        }

        // Releases the output reserved in GetOneBoxState, whatever the status.
        PlantingfieldModel.AccumulativeNumerical -= _productIdItem.outPut;
        if (this.GridCallbackList.Contains((int)kk.grid))
        {
            GridCallbackList.Remove((int)kk.grid);
        }
        else 
        {
            Log.Error.Invoke("服务器反馈的收获格子ID不存在列表中");
        }
  
  

    }

    /// <summary>
    /// 服务器返回的种植结果
    /// </summary>
    public void ReqFinshing(int msgID, object data, bool results)
    {
        // On success the grid turns active, the icon uses the first material id, and each id and
        // count pair is removed from the warehouse.
        if (results)
        {
            //把数据转化为自身的数据结构
            RALREREL.Server_response_message result = (RALREREL.Server_response_message)data;

            RALREREL.Server_product_response kk = result.response[0];
            temporaryData = new PlantingData();
            temporaryData.Grid = (int)kk.grid;
            temporaryData.ProductID = (int)kk.product_id;
            productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(temporaryData.ProductID);
            int[] tempIdArray = _productIdItem2.oneId;

            //调整状态
            if (result.response[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                //调整今天种植收获的成功次数

                SoundMgr.Instance.PlaySound("plant");
                PlantingfieldModel.FinsihingMount++;
                PlantingfieldModel.BothPlantDict[temporaryData.Grid].IdleToActiveChangeState(temporaryData.ProductID);

                int[] Message = { temporaryData.Grid, (int)Building_Changestate.Planting_state };

                BuildingManager.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_IdleToActive, temporaryData.Grid, Message);
                //创建农作物图标
                Plantcrop tempGoldIcon5 = EntranceSceneCtrl.Instance.simplePool.GetGo<Plantcrop>();
                tempGoldIcon5.MoveToTagert(MapBase.GetGridPosById(temporaryData.Grid), ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(tempIdArray[0].ToString()));



                //把消耗的东西加上去
                for (int i = 0; i < tempIdArray.Length; i += 2)
                {
                    WarehouseModel.RemoveItem(tempIdArray[i], tempIdArray[i + 1]);
                }
            }

            //移除缓存中的数据
           PlantingfieldModel.DelFinshingData(tempIdArray);

            if (this.GridCallbackList.Contains((int)kk.grid))
            {
                GridCallbackList.Remove((int)kk.grid);
            }
            else
            {

                Log.Error.Invoke("服务器反馈的捕鱼格子ID不存在列表中");
            }
        }
    }

    /// <summary>
    /// 服务器返回的捕鱼使用钻石结果
    /// </summary>
    public void ReqFinshingUseDiamond(int msgID, object data, bool results)
    {
        // Answers the skip-fishing request sent from HandleEvent. On success it counts the catch,
        // adds daily task data, and turns the grid active.
        if (results)
        {
            //把数据转化为自身的数据结构
            RALREREL.Server_response_message result = (RALREREL.Server_response_message)data;

            RALREREL.Server_product_response kk = result.response[0];
            temporaryData = new PlantingData();
            temporaryData.Grid = (int)kk.grid;
            temporaryData.ProductID = (int)kk.product_id;
            productinfo _productIdItem2 = TableMgr.Instance.GetProductinInfoById(temporaryData.ProductID);
            int[] tempIdArray = _productIdItem2.oneId;

            //调整状态
            if (result.response[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                //调整今天种植收获的成功次数

                SoundMgr.Instance.PlaySound("plant");
                PlantingfieldModel.FinsihingMount++;

                //每次使用钻石来完成则成功添加每日任务的数据
                PlantingfieldModel.AddDailyTaskData();

                //创建农作物图标
                Plantcrop tempGoldIcon5 = EntranceSceneCtrl.Instance.simplePool.GetGo<Plantcrop>();
                tempGoldIcon5.MoveToTagert(MapBase.GetGridPosById(temporaryData.Grid), ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(tempIdArray[0].ToString()));

                PlantingfieldModel.BothPlantDict[temporaryData.Grid].IdleToActiveChangeState(temporaryData.ProductID);
                int[] Message = { temporaryData.Grid, (int)Building_Changestate.Planting_state };

                BuildingManager.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_IdleToActive, temporaryData.Grid, Message);

            }

            // The panel hides after every reply, accepted or not.
            UIMgr.Instance.HideUI(UIName);


            //移除缓存中的数据
            if (this.GridCallbackList.Contains((int)kk.grid))
            {
                GridCallbackList.Remove((int)kk.grid);
            }
            else
            {

                Log.Error.Invoke("服务器反馈的使用钻石捕鱼格子ID不存在列表中");
            }
        }
    }

    /// <summary>
    /// 服务器返回的Fishing结果
    /// </summary>
    public void ReqFishingToHarvest(int msgID, object data, bool results)
    {
        if (results)
        {
            //把数据转化为自身的数据结构
            RALREREL.Server_response_message result = (RALREREL.Server_response_message)data;

            RALREREL.Server_product_response kk = result.response[0];
            temporaryData = new PlantingData();
            temporaryData.Grid = (int)kk.grid;
            // The product is the one the stored record of the grid holds.
            productinfo _productIdItem = TableMgr.Instance.GetProductinInfoById(PlantingfieldModel.BothPlantDict[temporaryData.Grid].ProductID);

            temporaryData = PlantingfieldModel.BothPlantDict[temporaryData.Grid];

            //调整状态
            if (result.response[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                SoundMgr.Instance.PlaySound("getFarm");
                //改变一样的状态
                Vector3 pos = MapBase.GetGridPosById(temporaryData.Grid);
                WarehouseModel.AddItemWithFlyAnimation(temporaryData.ProductID, _productIdItem.outPut, pos);
                //完成投入
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, _productIdItem.putExt, MapBase.GetGridPosById(temporaryData.Grid));

                int[] Message = { temporaryData.Grid, (int)Building_Changestate.Harvest_state };
                BuildingManager.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_MatureToIdle, temporaryData.Grid, Message);


                PlantingfieldModel.BothPlantDict[temporaryData.Grid].MatureToIdleChangeState();

            }

            // Releases the harvest reservation made in GetOneBoxState for every reply.
            PlantingfieldModel.AccumulativeNumerical -= _productIdItem.outPut;
            //GridCallbackList
            if (this.GridCallbackList.Contains((int)kk.grid))
            {
                GridCallbackList.Remove((int)kk.grid);
            }
            else {

                Log.Error.Invoke("服务器反馈的收获格子ID不存在列表中");
            }
        }
    }



    /// <summary>
    /// 服务器返回的钻石消除结果
    /// </summary>
    public void ReqPlantingUseDiamond(int msgID, object data, bool results)
    {
        if (results)
        {
            // This reply uses the common response type, whose entries are in list rather than
            // response.
            RALREREL.Server_common_response2 result = (RALREREL.Server_common_response2)data;

            RALREREL.Server_response_info kk = result.list[0];
            temporaryData = new PlantingData();
            temporaryData.Grid = (int)kk.grid;
            //调整状态
            if (result.list[0].status == RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                PlantingData TempPlantData = PlantingfieldModel.BothPlantDict[temporaryData.Grid];
                // The price is computed from the remaining time before PlantingToMatureChangeState
                // runs. It is then reported under the plant or fish type and charged to the
                // player.
                NeedDiamond = ComUtil.GetSkipDiamondByTime((int)TempPlantData.JishiTime.GetRemainingTime());
                if(PlantingfieldModel.BothPlantDict[temporaryData.Grid].DATA_TYPE == PLANTDATATYPE.PLANT)
                {
                TDGAModel.ExpendDiamondConsume(NeedDiamond, ExpendDiamondType.SkipPlantTime);
                }
                else
                {
                    TDGAModel.ExpendDiamondConsume(NeedDiamond, ExpendDiamondType.SkipFishTime);
                }
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -NeedDiamond, MapBase.GetGridPosById(temporaryData.Grid));
                PlantingfieldModel.BothPlantDict[temporaryData.Grid].PlantingToMatureChangeState();
                // Looks for an idle grid other than the current one. Zero means none was found.
                int newGrid = PlantingfieldModel.FindNewGrid(currentGridID,
                    false,            //跳过自身
                    RALREREL.Farmland_status.FARMLAND_STATUS_IDLE);
                if(newGrid != 0)
                {
                    // OnShow sets currentGridID to newGrid, so the event below carries the new
                    // grid.
                    this.OnShow(newGrid);
                    EntranceSceneCtrl.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_Type, currentGridID);
                }

                else
                {

                    this.skipImage.gameObject.SetActive(false);


                    if(TutorialModel.CurrentIndex!=TutorialModel.Index_SkipField4)
                    {
                        int kkb=PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(currentGridID);
                        // Only this building id reopens the panel on the same grid. Other ids
                        // close it, and so does the Index_SkipField4 tutorial step.
                        if (kkb == 10001)
                        {
                            UIMgr.Instance.HideUI(UIName);
                            UIMgr.Instance.ShowUI(UIName, typeof(PlantingfieldUICtrl), currentGridID);
                            EntranceSceneCtrl.Instance.SendEvent((int)EntranceScene_Event.ReqUIShowPlant_Type, currentGridID);
                        }
                        else
                        {
                            CloseUI();
                        }
                    }
                    else
                    {
                        skipImage.gameObject.SetActive(false);
                        this.CloseUI();
                    }

                }

                //教程
                if (TutorialModel.CurrentIndex >= TutorialModel.Index_SkipField1 && TutorialModel.CurrentIndex <= TutorialModel.Index_SkipField4)
                {
                    TutorialModel.NextStep(TutorialSection.Limit);
                }
            }

            if (this.GridCallbackList.Contains((int)kk.grid))
            {
                GridCallbackList.Remove((int)kk.grid);
            }
            else
            {
                Log.Error.Invoke("服务器反馈的使用钻石加速种植与捕鱼格子ID不存在列表中");
            }
        }
    }

    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Every case returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)Tutorial_Infos.Event_Enum.Building_Plant_Harvest_Showing:

                // param1 must be ExistBuildingInfo and param2 the seed list. Sort changes the
                // passed list in place; keys 3, 1, 2 become 1, 2, 3.
                ExistBuildingInfo ChangeTo = (ExistBuildingInfo)param1;

                //把获取的值移交给按钮
                KeyMount = (List<KeyValuePair<int,bool>>)param2;

                //排序，传入两个键和值对，Key小的放在前面.CompareTo的返回值
                KeyMount.Sort(
                    (a1, b1) => 
                    {
                        return a1.Key.CompareTo(b1.Key); 
                    }
                    );

                // Rebuilds the scroll list with one slot per entry. Each slot is filled through
                // onInitializeItem.
                UIContent.Init(KeyMount.Count, false);
                TintFieldImageButton.TipGridId =ChangeTo.mGrid;

                break;

            case (int)Warehouse_Data.Event_Enum.Warehouse_Data_Chanage:
                // A non-null param2 ignores the event. A null param1 closes the panel and
                // collapses both panels. A different grid without a record closes the panel.
                if (param2 != null)
                {
                    return false;
                }
                if (param1 == null)
                {
                    CloseUI();
                    SelfAnimation.PlayAnimationField(UIAppearAnimationEnum.SmallToScale, 0, 0, 0);
                    SelfAnimation.PlayAnimationField(UIAppearAnimationEnum.SmallToScale, 1, 0, 0);
                    break;
                }
                if ((int)param1 != this.currentGridID)
                {
                    if (!PlantingfieldModel.BothPlantDict.ContainsKey((int)param1))
                    {
                        SelfAnimation.PlayAnimationToEanble();
                        CloseUI();
                    }
                }

                break;

            case (int)SkipPlanting.Event_Enum.Skip_Planting_ReqNet:
                // param1 carries the grid id at index 0 and the product id at index 1. A grid
                // without a record is ignored.
                if (param1 is int[])
                {
                    int[] str = (int[])param1;

                    if (PlantingfieldModel.BothPlantDict.ContainsKey(str[0]))
                    {
                        PlantingData mountPlantData = PlantingfieldModel.BothPlantDict[str[0]];
                        if (mountPlantData.DATA_TYPE == PLANTDATATYPE.PLANT)
                        {
                            //创建对象
                            temporaryData = new PlantingData();

                            //初始化值
                            temporaryData.Grid = mountPlantData.Grid;
                            temporaryData.ProductID = str[1];
                            GridCallbackList.Add(temporaryData.Grid);

                            //发送给服务器
                            RALREREL.Client_request_plant kk = PlantingData.PlantConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING, temporaryData);

                            NetMgr.Instance.Send(
                                (int)APPMessageID.CLIENT_MESSAGEID_PLANT,
                                kk,
                                ReqPlanting);
                        }
                        else if (mountPlantData.DATA_TYPE == PLANTDATATYPE.FISH)
                        {

                            //创建对象
                            temporaryData = new PlantingData();
                            temporaryData.Grid = mountPlantData.Grid;
                            temporaryData.ProductID = str[1];
                            GridCallbackList.Add(temporaryData.Grid);
                            // The true flag marks the diamond skip. The reply goes to
                            // ReqFinshingUseDiamond, and the cost reported is the one from the
                            // last shortage calculation.
                            RALREREL.Client_request_fisher kk = PlantingData.FishConvertToRequestData(RALREREL.Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING, temporaryData,true);

                            NetMgr.Instance.Send(
                                (int)APPMessageID.CLINET_MESSAGEID_FISHING,
                                kk,
                                ReqFinshingUseDiamond);

                            TDGAModel.ExpendDiamondConsume(consumptionOfDiamond, ExpendDiamondType.SkipFishing);

                        }

                        else
                        {
                            Log.Error.Invoke("不能区别类型");
                        }
                    }

                }

                break;

        }
        return false;
    }


    /// <summary>
    /// Renames a waiting grid so that the reply handler still finds and removes it.
    /// </summary>
    private void Event_GridChange(int grid, int newGrid)
    {
        if (GridCallbackList.Contains(grid))
        {
            GridCallbackList.Remove(grid);
            GridCallbackList.Add(newGrid);
        }
    }

    /// <summary>
    /// Forgets every waiting grid. Replies arriving afterwards hit the not-in-list error branch.
    /// </summary>
    private void Event_InitData(int State)
    {
        GridCallbackList.Clear();
    }
    #endregion 操作函数


}
