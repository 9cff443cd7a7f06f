using RALREREL;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelRenewResourcesUICtrl : UGUIUIBase, IEventListener
{
    //主界面图片
    Image mSiliaoReap;
    private Image mPoint;
    Text mSiliaoReapCout;

    public int grId;//点击的格子Id
    static List<RenewableResourcesStruct> bioInfo;

    public bool isDown = false;
    public bool isReap = false;
    SkipImageCommon tempSkipImageCommon;

    helpBtn tempHelpCommon;

    public static PanelRenewResourcesUICtrl Instance;
    enum panelState
    {
        normal, reap, clean
    }
    panelState myState;
    public List<string> mFindNames = new List<string>() { "SiliaoReap", "ReapArea", "Reap" };
    RenewableResourcesStruct skipStruct;
    int needDiamond;
    Transform mMoveItem;
    Vector3 tmpPos;

    /// <summary>
    /// 采集格子字典
    /// </summary>
    Dictionary<int, int> reapStructGrid = new Dictionary<int, int>();
    /// <summary>
    /// 清理格子字典（主要是用于二次确认按钮时，排除该格是否重复请求）
    /// </summary>
    Dictionary<int, int> cleanStructGrid = new Dictionary<int, int>();
    /// <summary>
    /// 帮助格子字典（主要是用于二次确认按钮时，排除该格是否重复请求）
    /// </summary>
    Dictionary<int, int> helpStructGrid = new Dictionary<int, int>();
    /// <summary>
    ///跳过格子字典（主要是用于二次确认按钮时，排除该格是否重复请求）
    /// </summary>
    Dictionary<int, int> skipStructGrid = new Dictionary<int, int>();

    public static List<RenewableResourcesStruct> BioInfo { get { return bioInfo; } }
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        //主界面图片
        if (com.CacheGameobject.name == mFindNames[0])
        {
            mSiliaoReap = com.YKImage;
            mPoint = com.transform.GetChild(0).GetComponent<Image>();
            mSiliaoReapCout = com.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        }
        else if (com.CacheGameobject.name == mFindNames[1])
        {
            com.GetListener().onDown = SiliaoDown;
            com.GetListener().onUp = SiliaoUp;
            // This second assignment replaces SiliaoUp, so releasing over the area runs
            // SiliaoExit.
            com.GetListener().onUp = SiliaoExit;
            com.GetListener().onDrag = SiliaoDrag;
        }
        //采集区域
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            com.GetListener().onDown = TetsDown;
        }
    }
    private void TetsDown(GameObject go)
    {

    }
    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

    protected override void OnCreate()
    {
        Instance = this;
        UIEventManger.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[]{
            5,
            79       //每日任务跳转
        }, this);

        //重置字典
        PlayerDate.Event_ResetUI += ResetDictionary;
    }

    protected override void OnShow(object param1)
    {
        Input.multiTouchEnabled = true;
        GameData.GameState = GameState.PlantingAndHarvest;

        // param1 must be a boxed int plot id, and the plot must have data, because bioInfo[0] is
        // read right after.
        grId = (int)param1;
        bioInfo = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(grId);
        mMoveItem = null;
        isDown = false;

        //根据不同状态显示不同界面
        switch (bioInfo[0].state)
        {
            case RenewState.Growth:
                if (tempSkipImageCommon == null)
                {
                    tempSkipImageCommon = EntranceSceneCtrl.Instance.simplePool.GetGo<SkipImageCommon>(null);
                    tempSkipImageCommon.myComponent.GetListener().onClick = SkipBtnClick;
                }
                tempSkipImageCommon.SetPos(MapBase.GetGridPosById((int)grId));
                tempSkipImageCommon.myScript.progressBar(bioInfo[0].mTime, bioInfo[0].data.time,
                    TableMgr.GetLanguageValue(bioInfo[0].data.biogocalName), null);
                myState = panelState.normal;
                transform.GetChild(1).gameObject.SetActive(false);
                break;
            case RenewState.Maturity:
                if (tempSkipImageCommon != null)
                {
                    EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
                    tempSkipImageCommon = null;
                }
                myState = panelState.reap;
                changeImage();
                transform.GetChild(1).gameObject.SetActive(true);
                break;
            case RenewState.Obstacle:
                if (!bioInfo[0].isWater)
                {
                    if (tempHelpCommon == null)
                    {
                        tempHelpCommon = EntranceSceneCtrl.Instance.simplePool.GetGo<helpBtn>(null);
                        tempHelpCommon.myComponent.GetListener().onClick = helpFun;
                    }
                    // Removing before adding keeps a single subscription when the panel is shown
                    // again.
                    PlayerDate.Instance.RenewableResourcesInstance.Event_Reconnect -= ReconnectCleanHelpCommon;
                    PlayerDate.Instance.RenewableResourcesInstance.Event_Reconnect += ReconnectCleanHelpCommon;
                    tempHelpCommon.SetPos(MapBase.GetGridPosById((int)grId));
                }
                RefreshToolContent(TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId)[0]);
                myState = panelState.clean;
                transform.GetChild(1).gameObject.SetActive(true);
                break;
            case RenewState.WaitWater:
                // In a friend's farm a plot waiting for water shows nothing and leaves the
                // previous state untouched.
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    return;
                }

                RefreshToolContent(TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId)[0]);
                myState = panelState.clean;
                transform.GetChild(1).gameObject.SetActive(true);
                break;
        }
    }

    protected override void OnHide(object param1)
    {
        if (tempSkipImageCommon != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
            tempSkipImageCommon = null;
        }
        BuildingManager.Instance.SendEvent(5, true);
    }

    protected override void OnDestroy()
    {
        DetachEventListener(new ushort[]{
            5,
            79       //每日任务跳转
        }, this);
        //移除点击事件
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventNode(this);
        }
    }

    //关闭面板按钮
    public void OnPublicClick(GameObject go)
    {

    }

    //按下的时候
    void OnPublicPress(GameObject go, bool state)
    {

    }

    /// <summary>
    /// 拖出区域关闭UI
    /// </summary>
    void CloseThisUI(GameObject go)
    {
        //还原镰刀
        isReap = false;
        mSiliaoReap.transform.localPosition = Vector3.zero;
        mSiliaoReap.transform.localScale = Vector3.one;
        UIMgr.Instance.HideUI(UIName);
    }

    //帮助好友
    void helpFun(GameObject go)
    {
        if (helpStructGrid.ContainsValue(bioInfo[0].mGird))
        {
            return;
        }

        if (tempHelpCommon != null)
        {
            int msgID = NetMgr.Client_Request_Friend_HelRenew(bioInfo[0].mGird, RequestHelpFinish);
            helpStructGrid.Add(msgID, bioInfo[0].mGird);
        }
    }

    public void RequestHelpFinish(int msgID, object data, bool isSucced)
    {
        if (isSucced)
        {
            RenewableResourcesStruct tabStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(helpStructGrid[msgID])[0];
            EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
            tempHelpCommon = null;
            SoundMgr.Instance.PlaySound("UI_tap");
            TDGAModel.UserDefineEvent(SelfEvent.requestHelpWater);
            BuildingManager.Instance.SendEvent(61, tabStruct, 1);
        }
        helpStructGrid.Remove(msgID);
    }

    public void ReconnectCleanHelpCommon(bool b)
    {
        if (tempHelpCommon != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
            tempHelpCommon = null;
        }
    }

    //跳转按钮
    void SkipBtnClick(GameObject go)
    {
        if (skipStructGrid.ContainsValue(bioInfo[0].mGird))
        {
            return;
        }

        if (tempSkipImageCommon != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
            tempSkipImageCommon = null;
        }

        // Skip price is derived from the remaining growth time, measured against server time.
        needDiamond = ComUtil.GetSkipDiamondByTime(bioInfo[0].mTime - GameData.mServerTimestamp);

        if (GamePlayerModel.UserData.Diamond >= needDiamond)
        {
            int msgID = NetMgr.Client_Request_SkipRenew_ByDiamond(grId, RequestSkipRenewFinish);
            skipStructGrid.Add(msgID, bioInfo[0].mGird);
        }
        else
        {
            infoStruct goldInfo = new infoStruct(null, 1, transform, needDiamond);
            UIEventManger.Instance.SendEvent(80, goldInfo, null);
            CloseThisUI(null);
        }
    }

    public void RequestSkipRenewFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // The reply is resolved through the message id, because grId may already point to
            // another plot by the time the reply arrives.
            skipStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(skipStructGrid[msgID])[0];
            //减少钻石同步到后台数据
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -needDiamond, MapBase.GetGridPosById(grId));

            // TD统计
            TDGAModel.ExpendDiamondConsume(Mathf.Abs(needDiamond), ExpendDiamondType.SkipRenewGrowTime);
            BuildingManager.Instance.SendEvent(58, skipStruct.mGird, true);

            TimeDelay.DetachTimeDelay(skipStruct.td);
            isDown = false;
            EntranceSceneCtrl.Instance.SendEvent(5);
            // After a skip the panel moves on to a nearby growing plot if one exists; zero means
            // there is none and the panel closes.
            int nearGrid = PlayerDate.Instance.RenewableResourcesInstance.ReturnNearRenewGridID(grId);
            if (nearGrid != 0)
            {
                grId = nearGrid;
                bioInfo = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(grId);
                mMoveItem = null;
                isDown = false;
                if (tempSkipImageCommon == null)
                {
                    tempSkipImageCommon = EntranceSceneCtrl.Instance.simplePool.GetGo<SkipImageCommon>(null);
                    tempSkipImageCommon.myComponent.GetListener().onClick = SkipBtnClick;
                }
                tempSkipImageCommon.SetPos(MapBase.GetGridPosById((int)grId));
                tempSkipImageCommon.myScript.progressBar(bioInfo[0].mTime, bioInfo[0].data.time,
                    TableMgr.GetLanguageValue(bioInfo[0].data.biogocalName), null);
                myState = panelState.normal;
                transform.GetChild(1).gameObject.SetActive(false);
                EntranceSceneCtrl.Instance.SendEvent(6, grId);
            }
            else
            {
                CloseThisUI(null);
            }
        }
        skipStructGrid.Remove(msgID);
    }

    public void changeImage()
    {
        if (bioInfo[0].state == RenewState.Maturity)
        {
            mSiliaoReap.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(bioInfo[0].data.Harvestingtools);
            mPoint.enabled = false;
            mPoint.gameObject.SetActive(false);
            mSiliaoReapCout.text = null;
        }
        else
        {
            mSiliaoReap.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId)[0].ToString());
            mPoint.enabled = true;
            mPoint.gameObject.SetActive(true);
        }
        UIEventManger.Instance.SendEvent(125, null);
        mSiliaoReap.SetNativeSize();
    }

    //刷新工具数量和内容
    void RefreshToolContent(int requireItemID)
    {
        changeImage();
        mSiliaoReapCout.text = WarehouseModel.GetItemCount(requireItemID).ToString();
        //尺寸重设
        mPoint.rectTransform.sizeDelta = new Vector2(52 + 18 * Mathf.Clamp(mSiliaoReapCout.text.Length - 3, 0, 10), 52);
    }

    private int JudgeReapCount()
    {
        int count = 0;
        foreach (int keyValue in reapStructGrid.Values)
        {
            count += keyValue;
        }
        return count;
    }

    //拖动镰刀
    void SiliaoDrag(GameObject go)
    {
        //开始拖动时方块已离开原位置
        if (mMoveItem != null)
        {
            // Actions fire only while the dragged tool is over the plot currently bound to the
            // panel.
            if (grId == MapBase.GetGridIdByPos(mMoveItem.position))
            {
                switch (bioInfo[0].state)
                {
                    //成熟状态
                    case RenewState.Maturity:
                        // The harvest dictionary is keyed by plot id and its values are counts,
                        // unlike the other dictionaries, which are keyed by message id.
                        if (reapStructGrid.ContainsKey(bioInfo[0].mGird))
                        {
                            return;
                        }

                        if (myState == panelState.reap)
                        {
                            // Pending harvests count against capacity, so several plots dragged
                            // over before any reply cannot overfill storage together.
                            if (WarehouseModel.Capacity > WarehouseModel.PlayerItemCount + JudgeReapCount())
                            {
                                int remainItemCount = WarehouseModel.Capacity - WarehouseModel.PlayerItemCount - JudgeReapCount();
                                // Harvest is capped by free storage: with capacity 100, 90 items
                                // held and 4 already requested, at most 6 are taken even if the
                                // plot holds 10.
                                int reapCount = remainItemCount >= bioInfo[0].curCount ? bioInfo[0].curCount : remainItemCount;
                                // The plot is recorded before the request goes out, so later drag
                                // frames over the same plot return early instead of sending
                                // duplicate harvests.
                                reapStructGrid.Add(bioInfo[0].mGird, reapCount);
                                NetMgr.Client_Request_ReapRenew(bioInfo[0].mGird, reapCount, RequestReapFinish);
                            }
                            else if (WarehouseModel.Capacity <= WarehouseModel.PlayerItemCount + JudgeReapCount())
                            {
                                mMoveItem.localPosition = Vector3.zero;
                                mMoveItem.localScale = Vector3.one;
                                SiliaoUp(null);
                                infoStruct backpackInfo = new infoStruct(null, 0, transform, 0);
                                UIEventManger.Instance.SendEvent(81, backpackInfo, null);
                            }
                        }
                        break;
                    //障碍状态
                    case RenewState.Obstacle:
                        if (myState == panelState.clean)
                        {
                            if (cleanStructGrid.ContainsValue(bioInfo[0].mGird))
                            {
                                return;
                            }

                            int[] tmp = TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId);
                            int requireItemID = tmp[0];
                            int requireItemCount = tmp[1];
                            int castValue = WarehouseModel.GetItemCount(requireItemID);
                            // Each pending clean request is assumed to spend one tool, so with 3
                            // tools and 3 requests in flight no further clean is sent.
                            if ((castValue - cleanStructGrid.Keys.Count) > 0)
                            {
                                if (mMoveItem != null)
                                {
                                    if (tempHelpCommon != null)
                                    {
                                        EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                                        tempHelpCommon = null;
                                    }
                                    int msgID = NetMgr.Client_Request_Clean_Renew(bioInfo[0].mGird, false, RequestCleanFinish);
                                    // Clean, help and skip dictionaries map message id to plot id;
                                    // the reply looks the plot up by message id and removes the
                                    // entry whether or not it succeeded.
                                    cleanStructGrid.Add(msgID, bioInfo[0].mGird);
                                }
                            }
                            else
                            {
                                isDown = false;
                                List<int> tmpList = new List<int>();
                                tmpList.Add(requireItemID);
                                tmpList.Add(castValue);
                                tmpList.Add(requireItemCount);
                                tmpList.Add(1);
                                APItemModelStruct tmpI = new APItemModelStruct(new KeyValuePair<int, int>(requireItemID, requireItemCount), 0, transform);
                                UIEventManger.Instance.SendEvent(78, new infoStruct(tmpList, 
                                    0,
                                    this.transform,
                                    TableMgr.Instance.GetProductinInfoById(requireItemID).diamondPrices),
                                    tmpI);
                                mMoveItem.localPosition = Vector3.zero;
                                mMoveItem.localScale = Vector3.one;
                                mMoveItem = null;
                            }
                        }
                        break;
                    //等待浇水
                    case RenewState.WaitWater:
                        if (myState == panelState.clean)
                        {
                            if (cleanStructGrid.ContainsValue(bioInfo[0].mGird))
                            {
                                return;
                            }

                            int[] tmp = TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId);
                            int requireItemID = tmp[0];
                            int requireItemCount = tmp[1];
                            int castValue = WarehouseModel.GetItemCount(requireItemID);
                            if ((castValue - cleanStructGrid.Keys.Count) > 0)
                            {
                                if (mMoveItem != null)
                                {
                                    if (tempHelpCommon != null)
                                    {
                                        EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                                        tempHelpCommon = null;
                                    }

                                    int msgID = NetMgr.Client_Request_Clean_Renew(bioInfo[0].mGird, false, RequestCleanFinish);
                                    cleanStructGrid.Add(msgID, bioInfo[0].mGird);
                                }
                            }
                            else
                            {
                                isDown = false;
                                List<int> tmpList = new List<int>();
                                tmpList.Add(requireItemID);
                                tmpList.Add(castValue);
                                tmpList.Add(requireItemCount);
                                tmpList.Add(1);
                                APItemModelStruct tmpI = new APItemModelStruct(new KeyValuePair<int, int>(requireItemID, requireItemCount), 0, transform);
                                UIEventManger.Instance.SendEvent(78, new infoStruct(tmpList, 
                                    0,
                                    this.transform,
                                    TableMgr.Instance.GetProductinInfoById(requireItemID).diamondPrices),
                                    tmpI);
                                mMoveItem.localPosition = Vector3.zero;
                                mMoveItem.localScale = Vector3.one;
                                mMoveItem = null;
                            }
                        }
                        break;
                }
            }

            /*拖动镰刀点击别的地块自动切换
             */
            else if (isReap)
            {
                // While dragging after a successful action, the plot under the pointer becomes the
                // new target unless it already has a clean or harvest pending.
                int kk = MapBase.GetGridIdByPos(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                List<RenewableResourcesStruct> tmp = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(kk);
                if (tmp != null)
                {
                    if (cleanStructGrid != null)
                    {
                        if (cleanStructGrid.ContainsValue(tmp[0].mGird))
                        {
                            return;
                        }
                    }

                    if (reapStructGrid.Count > 0)
                    {
                        if (reapStructGrid.ContainsKey(tmp[0].mGird))
                        {
                            return;
                        }
                    }
                    bioInfo = tmp;
                    grId = bioInfo[0].mGird;
                }
            }
        }
    }

    public void RequestReapFinish(int msgID, object data, bool isSucceed)
    {
        RALREREL.Server_common_response2 returnData = (RALREREL.Server_common_response2)data;
        if (isSucceed)
        {
            RenewableResourcesStruct tabStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData((int)returnData.list[0].grid)[0];
            // The reply's first list entry carries the plot id, which is the key the count was
            // stored under at request time.
            int reapCount = reapStructGrid[(int)returnData.list[0].grid];
           
            // Experience is only granted when the whole plot fits in storage, so a partial harvest
            // gives items but no experience.
            if (WarehouseModel.Capacity - WarehouseModel.PlayerItemCount >= tabStruct.curCount)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, TableMgr.Instance.GetProductinInfoById(tabStruct.data.productId).putExt, MapBase.GetGridPosById(tabStruct.mGird));
            }
            WarehouseModel.AddItemWithFlyAnimation(tabStruct.data.productId, reapCount, MapBase.GetGridPosById(tabStruct.mGird), default(Vector2));

            BuildingManager.Instance.SendEvent(57, tabStruct, reapCount);
            isReap = true;
            SoundMgr.Instance.PlaySound("getFarm");
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.RENEWABLE_RESOURCES_HARVEST, reapCount);
        }
        // Removed on failure too, so a failed harvest frees its reserved storage and lets the plot
        // be retried.
        reapStructGrid.Remove((int)returnData.list[0].grid);
    }

    /// <summary>
    /// 移除清理格子字典
    /// </summary>
    public void RequestCleanFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("clear");
            RenewableResourcesStruct tabStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(cleanStructGrid[msgID])[0];
            int[] tmp = TableMgr.Instance.GetObstacleKillProByObstaclesId(tabStruct.data.obstaclesId);
            int requireItemID = tmp[0];
            int requireItemCount = tmp[1];
            BuildingManager.Instance.SendEvent(60, tabStruct, false);
            // The local tool stock is only reduced when some remain, so it does not go negative.
            if (WarehouseModel.GetItemCount(requireItemID) > 0)
            {
                WarehouseModel.RemoveItem(requireItemID, requireItemCount);
            }
            RefreshToolContent(requireItemID);
            isReap = true;
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.RENEWABLE_RESOURCES_CUT, requireItemCount);
        }
        cleanStructGrid.Remove(msgID);
    }

    /// <summary>
    /// 钻石移除清理格子字典
    /// </summary>
    public void RequestCleanFinishByDimond(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("clear");
            RenewableResourcesStruct tabStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(cleanStructGrid[msgID])[0];
            BuildingManager.Instance.SendEvent(60, tabStruct, true);
            CloseThisUI(null);
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.RENEWABLE_RESOURCES_CUT, 1);
        }
        cleanStructGrid.Remove(msgID);
    }

    /// <summary>
    /// 重置所有字典数值
    ///
    /// 避免极端情况下，请求回来师傅提示成功但续到响应的接口出现回调异常
    /// </summary>
    public void ResetDictionary()
    {
        // All pending-request records are cleared on reset so a lost reply cannot leave a plot
        // blocked from further requests.
        helpStructGrid.Clear();
        skipStructGrid.Clear();
        reapStructGrid.Clear();
        cleanStructGrid.Clear();
    }

    //剪刀按下
    void SiliaoDown(GameObject go)
    {
        if (tempSkipImageCommon != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
            tempSkipImageCommon = null;
        }

        mMoveItem = mSiliaoReap.transform;
        mMoveItem.DOScale(Vector3.one * 1.3f, 0.2f);
        isDown = true;
        SoundMgr.Instance.PlaySound("sickle");
    }

    void SiliaoExit(GameObject go)
    {
        if (mMoveItem == null)
        {
            return;
        }
        mMoveItem.localPosition = Vector3.zero;
        mMoveItem.DOScale(Vector3.one, 0.2f);
        mMoveItem = null;
        isDown = false;
        if (isReap)
        {
            if (tempSkipImageCommon != null)
            {
                EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
                tempSkipImageCommon = null;
            }
            if (tempHelpCommon != null)
            {
                EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                tempHelpCommon = null;
            }
            CloseThisUI(null);
        }
    }

    void SiliaoUp(GameObject go)
    {
        if (mMoveItem == null)
        {
            return;
        }
        //放下镰刀
        mMoveItem.localPosition = Vector3.zero;
        mMoveItem.DOScale(Vector3.one, 0.2f);
        mMoveItem = null;
        isDown = false;
        if (isReap)
        {
            if (tempSkipImageCommon != null)
            {
                EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
                tempSkipImageCommon = null;
            }
            if (tempHelpCommon != null)
            {
                EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                tempHelpCommon = null;
            }
            CloseThisUI(null);
        }
    }

    void Update()
    {
        //让镰刀跟着鼠标在世界跑
        if (mMoveItem != null)
        {
            // The tool is drawn slightly above the pointer so the finger does not hide it; z is
            // flattened onto the map plane.
            tmpPos = Camera.main.ScreenToWorldPoint(Input.mousePosition + Vector3.up * 10);
            tmpPos.z = 0;
            mMoveItem.position = tmpPos;
        }
        else
        {
            // With nothing held, the tool is kept pinned at its slot every frame.
            mSiliaoReap.transform.localPosition = Vector3.zero;
            mSiliaoReap.transform.localScale = Vector3.one;
        }
    }

    #region interface
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 5:
                if (param2 != null)
                {
                    return false;
                }

                if (param1 == null)
                {
                    return false;
                }

                // A refresh for the plot already shown is ignored; for another plot the panel
                // closes if that plot is gone or its state differs.
                if ((int)param1 == grId)
                {
                    return false;
                }

                List<RenewableResourcesStruct> tmp = PlayerDate.Instance.RenewableResourcesInstance.GetBioData((int)param1);
                if (tempSkipImageCommon != null)
                {
                    EntranceSceneCtrl.Instance.simplePool.DesGo<SkipImageCommon>(tempSkipImageCommon);
                    tempSkipImageCommon = null;
                }
                if (tempHelpCommon != null)
                {
                    EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                    tempHelpCommon = null;
                }

                if (tmp == null)
                {
                    CloseThisUI(null);
                }
                else if (tmp[0].state != bioInfo[0].state)
                {
                    CloseThisUI(null);
                }
                break;

            case 79: //每日任务结构变化（跳转）
                if (param1 == null)
                {
                    return false;
                }
                if (!(param1 is APItemModelStruct))
                {
                    return false;
                }

                if (((APItemModelStruct)param1).CurrentListener != this.transform)
                {
                    return false;
                }

                // A diamond clean is not sent while a clean for this plot is still pending.
                if (cleanStructGrid.ContainsValue(bioInfo[0].mGird))
                {
                    return false;
                }

                if (bioInfo[0].state == RenewState.Growth || bioInfo[0].state == RenewState.Maturity)
                {
                    int[] tmpvar = TableMgr.Instance.GetObstacleKillProByObstaclesId(bioInfo[0].data.obstaclesId);
                    int needDimondBDc = TableMgr.Instance.GetProductinInfoById(tmpvar[0]).diamondPrices *
                    tmpvar[1];
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, needDimondBDc);
                }
                else
                {
                    // The true flag marks the clean as paid with diamonds; its reply closes the
                    // panel instead of refreshing the tool count.
                    int msgID = NetMgr.Client_Request_Clean_Renew(bioInfo[0].mGird, true, RequestCleanFinishByDimond);
                    cleanStructGrid.Add(msgID, bioInfo[0].mGird);
                    if (tempHelpCommon != null)
                    {
                        EntranceSceneCtrl.Instance.simplePool.DesGo<helpBtn>(tempHelpCommon);
                        tempHelpCommon = null;
                    }
                }
                break;

            default:
                break;
        }

        return false;
    }
    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    

    #endregion
}
