/*
 * Keeps the in-memory list of buildings on the current map and drives the pooled tips shown over
 * them. OnInitData rebuilds that list from a Game_data snapshot: it first returns every pooled
 * tip, then converts each record group through ReturnExistBuildingInitsList, drops records that
 * share a grid in TempCheckGridError, and appends terrain-extension entries from the table
 * manager. After that, the numbered events registered in Start and the static events of other
 * models reach HandleEvent or the tip handlers, which create, move, show, hide or pool the tips
 * stored on each ExistBuildingInfo. Placement helpers look for a free grid next to an existing
 * building using the shared placeFalg direction and lastPos. Most lookups scan the list in order
 * by grid, building id or only id and return the first match.
 */
using RALREREL;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registered both as an event node on PlayerDate and as a listener for network and local event
/// ids, so state changes arrive through HandleEvent as well as through the static model events
/// wired up in Start.
/// </summary>
public class APBuildingModel : EventNode, IMode, IEventListener
{
    /// <summary>
    /// Raised by RemoveBuildingByGrid with the removed building's grid, before the entry leaves the
    /// list, so handlers can still look it up.
    /// </summary>
    public static Action<int> Event_RemoveBuilding;

    /// <summary>
    /// Both flags are cleared in OnInitData and set again by ReturnExistBuildingInitsList when
    /// building 60005 (orderAir) or 60004 (orderPort) has state 4 in the player's own data;
    /// ResetAirAndPort reads them.
    /// </summary>
    public bool orderAir;
    public bool orderPort;

    /// <summary>
    /// The single store of building records. GetAllBuildingInfo hands out this same list object,
    /// but OnInitData assigns a new list, so a reference taken before a reload no longer sees later
    /// changes.
    /// </summary>
    private List<ExistBuildingInfo> allExistBuildingInfos = new List<ExistBuildingInfo>();

    /// <summary>
    /// Always reports true.
    /// </summary>
    public bool IsLoginDatatOk
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// The ushort id set registered here must match the one detached in OnDestroy. Id 33 is
    /// registered but has no case in HandleEvent, so it is received and ignored.
    /// </summary>
    private void Start()
    {
        // Network message 5042 is answered in HandleEvent with message 5043.
        NetMgr.Instance.AttachEventListener(5042, this);
        PlayerDate.Instance.AttachEventNode(this);
        base.AttachEventListener(new ushort[]
        {
            39,
            54,
            55,
            7,
            8,
            32,
            28,
            33,
            34,
            21,
            25,
            19,
            20
        }, this);
        // Only the "CaptureUI" window is acted on by these two handlers.
        UIMgr.Instance.Event_UIShow += this.OnShowUI;
        UIMgr.Instance.Event_UIHide += this.OnHideUI;
        // The static model events below feed the order-tip handlers; every handler sharing
        // IntermediateAndAdvancedOrderOrderTip receives a grid, a tip type and a show flag.
        TownHallModel.Event_CurrentStageCollectable += TownHall_AchievemntCollectable;
        TownHallModel.Event_CurrentStageNotCollectable += TownHall_AchievemntNotCollectable;
        PrimaryOrderModel.Event_AnyTaskCanBeDoneChanged += RefreshPrimaryOrderTipState;
        IntermediateOrderModel.Event_BoxCanBeDone += IntermediateAndAdvancedOrderOrderTip;
        IntermediateOrderModel.Event_ShipCanBeSend += IntermediateAndAdvancedOrderOrderTip;
        IntermediateOrderModel.Event_RewardCanBeHavres += IntermediateAndAdvancedOrderOrderTip;
        AdvancedOrderModel.Event_AirCanFly += IntermediateAndAdvancedOrderOrderTip;
        AdvancedOrderModel.Event_AirBoxCanBeDone += IntermediateAndAdvancedOrderOrderTip;
        OperahouseSystem.Event_OperahouseLookVideo += IntermediateAndAdvancedOrderOrderTip;
        TownHallModel.Event_TownHallIconCanChange += IntermediateAndAdvancedOrderOrderTip;
        TradeMarketModel.Event_TradeMarketTip += IntermediateAndAdvancedOrderOrderTip;
        BlackMarketModel.Event_OnCompleteChanged += IntermediateAndAdvancedOrderOrderTip;
    }

    /// <summary>
    /// When the "CaptureUI" window closes, hides water_float and forwards the hide to every
    /// building with id 100001, the same set GetAllExtend_PlantInfos returns.
    /// </summary>
    private void OnHideUI(string arg1, UIBase arg2)
    {
        if (arg1 == "CaptureUI")
        {
            water_float.SetActive(false);
            for (int i = 0; i < allExistBuildingInfos.Count; i++)
            {
                if (allExistBuildingInfos[i].mBuildingId == 100001)
                {
                    allExistBuildingInfos[i].buildingEntity.OnHideUI();
                }
            }
        }
    }

    /// <summary>
    /// Same filter as OnHideUI, but forwards OnShowUI to the entities of id 100001.
    /// </summary>
    private void OnShowUI(string arg1, UIBase arg2)
    {
        if (arg1 == "CaptureUI")
        {
            water_float.SetActive(false);
            for (int i = 0; i < allExistBuildingInfos.Count; i++)
            {
                if (allExistBuildingInfos[i].mBuildingId == 100001)
                {
                    allExistBuildingInfos[i].buildingEntity.OnShowUI();
                }
            }
        }
    }

    /// <summary>
    /// Detaches the node and listener registrations made in Start, using the same local id set and
    /// network id 5042.
    /// </summary>
    private void OnDestroy()
    {
        base.DetachEventListener(new ushort[]
        {
            39,
            54,
            55,
            7,
            8,
            32,
            28,
            33,
            34,
            21,
            25,
            19,
            20
        }, this);
        PlayerDate.Instance.DetachEventNode(this);
        NetMgr.Instance.DetachEventListener(5042, this);
    }

    /// <summary>
    /// Nothing to clear; the list is reset in OnInitData instead.
    /// </summary>
    public void OnClear()
    {
    }

    /// <summary>
    /// Fixed priority of 100 handed to the event system.
    /// </summary>
    public int EventProority
    {
        get
        {
            return 100;
        }
    }

    /// <summary>
    /// Dispatches the registered ids to the tip and harvest handlers below and always returns
    /// false, so every id falls through to any further listener.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
        case 19:
        case 25:
        case 32:
        case 34:
            this.ShowBuildingTip();
            break;
        case 20:
        case 21:
        case 28:
            this.HideBuildingTip();
            break;
        case 39:
        {
            // Stays empty unless GetBuildingData finds a building at grid param1; it then receives
            // that building's factory product table.
            List<KeyValuePair<int, bool>> list = new List<KeyValuePair<int, bool>>();
            ExistBuildingInfo buildingData = this.GetBuildingData((int)param1, ref list);
            // An empty table means either no building at that grid or a building with no products;
            // both are logged as an error and no UI event 40 is sent.
            if (list.Count > 0)
            {
                UIEventManger.Instance.SendEvent(40, buildingData, list);
            }
            else
            {
                // The message says the factory has no product it can produce.
                Log.Error("异常错误  ----   这个工厂没有任何产品可以生产");
            }
            break;
        }
        case 54:
            // param1 is the grid and param2 the product id to add to the waiting-harvest list.
            this.BuildingDataForAddWaitHarvestListChange((int)param1, (int)param2);
            break;
        case 55:
            // Here param2 is an index into mWaitHarvestDic, not a product id.
            this.BuildingDataForRemoveWaitHarvestListChange((int)param1, (int)param2);
            break;
        case 7:
            // param2 stays boxed; the tip handlers cast it to int only when they compare grids.
            this.GetTownHallTip((int)param1, param2);
            break;
        case 8:
            this.RemoveTownHallTip((int)param1, param2);
            break;
        case 5042:
            // Replies with whether a building with id 60006 exists in state 4 or higher.
            NetMgr.Instance.SendEvent(5043, this.GetTrademarketTip(60006), null);
            break;
        }
        return false;
    }
    /// <summary>
    /// Order matters: pooled tips are returned while the old records are still reachable, because
    /// once the list is cleared and replaced those tip objects could no longer be sent back to the
    /// pool.
    /// </summary>
    public void OnInitData(object obj)
    {
        // Cleared before ReturnExistBuildingInitsList so stale flags from earlier data do not
        // survive a reload.
        orderAir = false;
        orderPort = false;
        
        // An existing float object is hidden and BuildingManager gets event 10, the same event
        // ShowBuildingTip sends.
        if (water_float != null)
        {
            water_float.SetActive(false);
            BuildingManager.Instance.SendEvent(10, null, null);
        }
        if (water_float == null)
        {
            // The load is asynchronous, so right after the first OnInitData water_float can still
            // be null until the callback runs.
            ResMgr.Instance.LoadAsync("float", typeof(GameObject), delegate(UnityEngine.Object a)
            {
                GameObject g = a as GameObject;
                water_float = GameObject.Instantiate(g);
                water_float.transform.SetParent(base.transform);
                water_float.SetActive(false);
            });
        }

        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].isHaveTip != null)
            {
                allExistBuildingInfos[i].isHaveTip.BackPool();
                allExistBuildingInfos[i].isHaveTip = null;
            }
            if (allExistBuildingInfos[i].isHouseTip != null)
            {
                allExistBuildingInfos[i].isHouseTip.BackPool();
                allExistBuildingInfos[i].isHouseTip = null;
            }
            if (allExistBuildingInfos[i].townHallAndBuiltTip != null)
            {
                allExistBuildingInfos[i].townHallAndBuiltTip.BackPool();
                allExistBuildingInfos[i].townHallAndBuiltTip = null;
            }
            if (allExistBuildingInfos[i].orderTip != null)
            {
                allExistBuildingInfos[i].orderTip.BackPool();
                allExistBuildingInfos[i].orderTip = null;
            }
            if (allExistBuildingInfos[i].casinoTip != null)
            {
                allExistBuildingInfos[i].casinoTip.BackPool();
                allExistBuildingInfos[i].casinoTip = null;
            }
        }
        // Clears the old list object; the next line replaces it with a new one anyway.
        allExistBuildingInfos.Clear();
        // The argument must be a Game_data; any other type makes the cast throw
        // InvalidCastException.
        Game_data data = (Game_data)obj;
        allExistBuildingInfos = ReturnExistBuildingInitsList(data, false);
        // Deduplication runs before the extension entries are appended, so those entries are not
        // checked against grids already in the list.
        TempCheckGridError();
        List<ExistBuildingInfo> list = TableMgr.Instance.GetTerrainExtensionForBuildingInfoList(data.extend_plant);
        for (int k = 0; k < list.Count; k++)
        {
            allExistBuildingInfos.Add(list[k]);
        }
    }

    public void OnLogin()
    {
    }

    public void OnSave()
    {
    }

    /// <summary>
    /// Picks a value for UI event 120 from player level and the two order flags, later checks
    /// overriding earlier ones. Examples: level 5 with neither flag gives 1; port only gives 2 at
    /// any level; port and air give 3; air only gives 4; level 2 with neither flag stays 0 and
    /// sends nothing.
    /// </summary>
    public void ResetAirAndPort()
    {
        int i = 0;
        if (GamePlayerModel.UserData.Level >= 3)
        {
            i = 1;
        }
        if (orderPort)
        {
            i = 2;
        }
        if (orderAir)
        {
            if (orderPort)
            {
                i = 3;
            }
            else
            {
                i = 4;
            }
        }
        if (i > 0)
        {
            UIEventManger.Instance.SendEvent(120, i, null);
        }
    }

    /// <summary>
    /// Updates only the first record on that grid; builtTime is zeroed so the record no longer
    /// counts as under construction.
    /// </summary>
    public void FinishBuiltExistBuildingInfo(int _grid, int _state)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == _grid)
            {
                allExistBuildingInfos[i].builtTime = 0;
                allExistBuildingInfos[i].mState = _state;
                break;
            }
        }
    }

    /// <summary>
    /// Counts records with the given building id; with two such buildings placed the result is 2.
    /// </summary>
    public int RetureOnlyId(int _buildingId)
    {
        int tempNum = 0;
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == _buildingId)
            {
                tempNum++;
            }
        }
        return tempNum;
    }

    /// <summary>
    /// A null argument is ignored. The only id is taken from the shop's ExistCount before the shop
    /// counters are updated below.
    /// </summary>
    public void AddBuilding(ExistBuildingInfo _building)
    {
        if (_building == null)
        {
            return;
        }
        _building.mOnlyId = PanelTheShopModel.GetProductShopData(_building.mData.buildingId).ExistCount;
        allExistBuildingInfos.Add(_building);
        // A building placed from stock lowers the repertory count; otherwise the exist count is
        // updated.
        if (PanelTheShopModel.GetProductShopData(_building.mData.buildingId).RepertoryCount > 0)
        {
            PanelTheShopModel.UpdateReperotyCountInformation(_building.mBuildingId);
        }
        else
        {
            PanelTheShopModel.UpdateExistCountInformation(_building.mBuildingId);
        }
        // An empty comTime means no build time, so the construction rewards are paid at once at
        // the building's position.
        if (_building.mData.comTime.Length == 0)
        {
            this.GetBuildingBuiltAwarde(_building.mData, MapBase.GetGridPosById(_building.mGrid), _building.mOnlyId, true);
        }
        // && binds tighter than ||, so this reads as (id 10001 and more may still be built) or
        // uiType 2 or (buildingType 5 with maxUp -1); any of these switches on consecutive
        // building from this position.
        if (_building.mBuildingId == 10001 && PanelTheShopModel.GetProductShopData(_building.mData.buildingId).CanBuildCount > PanelTheShopModel.GetProductShopData(_building.mData.buildingId).ExistCount || _building.mData.uiType == 2 || (_building.mData.buildingType == 5 && _building.mData.maxUp == -1))
        {
            isConsecutivelyBuilt = true;
            lastPos = MapBase.GetGridPosById(_building.mGrid);
            // During the two ExtendPlantField tutorial steps the next-placement request (event 21)
            // is suppressed.
            if (TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) != TutorialModel.Index_ProsperityEnough
                && TutorialModel.GetSectionIndex(TutorialSection.ExtendPlantField) != TutorialModel.Index_ProsperityNotEnough)
            {
                EntranceSceneCtrl.Instance.SendEvent(21, _building.mData, GetPlanetPlaceGrid(_building.mOnlyId, _building.mData, _building.mGrid, _building.mData.needGrid));
            }
        }else
        {
            // The non-consecutive path ends placement: UI event 27 is sent and the tips hidden
            // during editing are shown again.
            UIEventManger.Instance.SendEvent(27, null, null);
            ShowBuildingTip();
        }
    }
    /// <summary>
    /// Uses the entity's buildingState, not the stored mState, to decide whether any building 60010
    /// is at state 4 or above.
    /// </summary>
    public bool IsCasinoShowTip()
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == 60010 && allExistBuildingInfos[i].buildingEntity.buildingState >= 4)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Counts buildings with id 60004 whose stored state is 4 or higher.
    /// </summary>
    public int GetBuildingPortNumber()
    {
        int num = 0;
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == 60004 && allExistBuildingInfos[i].mState >= 4)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Pays the gold, exp and prosperity rewards. A one-element array gives the same amount for
    /// every copy; a longer array is indexed by OnlyId, which must be below its length. Example:
    /// curGold {0, 5, 10} with OnlyId 2 grants 10 diamonds.
    /// </summary>
    public void GetBuildingBuiltAwarde(buildinginfo _info, Vector3 _pos, int OnlyId, bool isAdd = true)
    {
        int tempNum = 0;
        if (_info.curGold.Length > 0)
        {
            if (_info.curGold.Length == 1)
            {
                tempNum = _info.curGold[0];
            }
            else
            {
                tempNum = _info.curGold[OnlyId];
            }
            // Gold is only granted and recorded when positive, while exp and prosperity below are
            // applied even when zero or negative.
            if (tempNum > 0) {
                TDGAModel.GetDiamondStatistics(tempNum, GetDiamondType.buildingConstruction);
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, tempNum, _pos);
            } 
        }
        if (_info.curExp.Length > 0)
        {
            if (_info.curExp.Length == 1)
            {
                tempNum = _info.curExp[0];
            }
            else
            {
                tempNum = _info.curExp[OnlyId];
            }
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, tempNum, _pos);
        }
        if (_info.curProsperity.Length > 0)
        {
            if (_info.curProsperity.Length == 1)
            {
                tempNum = _info.curProsperity[0];
            }
            else
            {
                tempNum = _info.curProsperity[OnlyId];
            }
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.prosperity, tempNum, _pos);
        }
    }

    /// <summary>
    /// Sets the first record on that grid to state 2 and records the gold spent toward the
    /// SpendGold achievement; with no match nothing is recorded.
    /// </summary>
    public void LockBuildingForUnlockChange(int _grid, int _gold)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mGrid == _grid)
            {
                this.allExistBuildingInfos[i].mState = 2;
                TownHallModel.AddAchievement(AchievementType.SpendGold, _gold);
                break;
            }
        }
    }
    /// <summary>
    /// Sends request 309 for the building's grid; uiType 18 uses the drill request type, any other
    /// uiType the special type.
    /// </summary>
    private void UnLockBuildingToServer(ExistBuildingInfo _info)
    {
        Unlock_building message = new Unlock_building();
        int uiType = _info.mData.uiType;
        if (uiType != 18)
        {
            message.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL;
        }
        else
        {
            message.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
        }
        message.grid = (uint)_info.mGrid;
        NetMgr.Instance.Send(309, message, null);
    }
    /// <summary>
    /// Removes by reference only: grid occupancy, shop counts and Event_RemoveBuilding are left
    /// untouched, unlike RemoveBuildingByGrid.
    /// </summary>
    public void RemoveBuilding(ExistBuildingInfo _building)
    {
        allExistBuildingInfos.Remove(_building);
    }
    /// <summary>
    /// A move to the same grid is ignored. Only the first record on oldGrid is moved and its
    /// direction replaced; the factory and farm models are told so their grid-keyed data follows.
    /// Occupancy flags in GameData.gridItemInfo are not changed here.
    /// </summary>
    public void BuildingPosChangeByGrid(int oldGrid, int newGrid, int _dic)
    {
        if (oldGrid == newGrid)
        {
            return;
        }
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (oldGrid == allExistBuildingInfos[i].mGrid)
            {
                allExistBuildingInfos[i].mGrid = newGrid;
                allExistBuildingInfos[i].mDir = _dic;
                FactoryModel.FactoryBuildingGridChange(oldGrid, newGrid);
                FarmDataModel.ChangeFarmDataByNewGridID(oldGrid, newGrid);
                break;
            }
        }
    }
    /// <summary>
    /// Needs both building id and grid to match. The footprint cells are freed first, using the
    /// stored direction to find every cell the building covered.
    /// </summary>
    public void RemoveBuildingByGrid(int grid, int buildingId)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mBuildingId == buildingId && this.allExistBuildingInfos[i].mGrid == grid)
            {
                int[] buildingListIdByGridNumberAndDir = ComUtil.GetBuildingListIdByGridNumberAndDir(this.allExistBuildingInfos[i].mData.needGrid, this.allExistBuildingInfos[i].mDir, this.allExistBuildingInfos[i].mGrid);
                this.SelfSetBuildingDontHave(buildingListIdByGridNumberAndDir);

                // Type 5 buildings give back their first prosperity value and return to shop
                // stock; for other types, id 100001 additionally sends BuildingManager event 13.
                if (this.allExistBuildingInfos[i].mData.buildingType == 5)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.prosperity, -this.allExistBuildingInfos[i].mData.curProsperity[0], MapBase.GetGridPosById(grid));
                    PanelTheShopModel.RepertoryProductShopItem(this.allExistBuildingInfos[i].mBuildingId);
                }
                else
                {
                    if (buildingId == 100001)
                    {
                        BuildingManager.Instance.SendEvent(13);
                    }
                }
                if (Event_RemoveBuilding != null)
                {
                    Event_RemoveBuilding.Invoke(this.allExistBuildingInfos[i].mGrid);
                }
                // The loop breaks right after removing, so the index shift caused by Remove never
                // skips an element.
                this.allExistBuildingInfos.Remove(this.allExistBuildingInfos[i]);
                break;
            }
        }
    }
    /// <summary>
    /// Clears the building flag on each listed grid cell; every index must exist in
    /// GameData.gridItemInfo.
    /// </summary>
    private void SelfSetBuildingDontHave(int[] _list)
    {
        for (int i = 0; i < _list.Length; i++)
        {
            GameData.gridItemInfo[_list[i]].SetBuidingAttribute(false);
        }
    }

    /// <summary>
    /// Matches by grid; the ref list is replaced only on a match, so on a miss the caller keeps its
    /// own empty list and gets null.
    /// </summary>
    private ExistBuildingInfo GetBuildingData(int id, ref List<KeyValuePair<int, bool>> list)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mGrid == id)
            {
                list = TableMgr.Instance.GetFactoryPutByBuildingId(this.allExistBuildingInfos[i].mData.biologicalId);
                return this.allExistBuildingInfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The first waiting product creates a pooled BuildingProcutionTip, hidden in friend mode.
    /// Later products notify the existing tip only when they are new to the list; a false result
    /// from StateChange clears the reference.
    /// </summary>
    private void BuildingDataForAddWaitHarvestListChange(int grid, int proId)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mGrid == grid)
            {
                if (this.allExistBuildingInfos[i].isHaveTip == null)
                {
                    this.allExistBuildingInfos[i].isHaveTip = EntranceSceneCtrl.Instance.simplePool.GetGo<BuildingProcutionTip>();
                    this.allExistBuildingInfos[i].isHaveTip.OnInitData(this.allExistBuildingInfos[i].buildingEntity, new List<int>
                    {
                        proId
                    });
                    if (GameData.curPlayerModel == PlayerModel.FirendModel)
                    {
                        this.allExistBuildingInfos[i].isHaveTip.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!this.allExistBuildingInfos[i].mWaitHarvestDic.Contains(proId) && !this.allExistBuildingInfos[i].isHaveTip.StateChange(proId, true))
                    {
                        this.allExistBuildingInfos[i].isHaveTip = null;
                    }
                }
                // The product id is always appended, so repeats are counted: two pending units of
                // product 7 leave {7, 7}.
                this.allExistBuildingInfos[i].mWaitHarvestDic.Add(proId);
                break;
            }
        }
    }

    /// <summary>
    /// Removes by position and notifies the tip only when no copy of that product remains. With {7,
    /// 7}, removing index 0 leaves {7} and the tip unchanged.
    /// </summary>
    private void BuildingDataForRemoveWaitHarvestListChange(int grid, int index)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mGrid == grid)
            {
                int num = this.allExistBuildingInfos[i].mWaitHarvestDic[index];
                this.allExistBuildingInfos[i].mWaitHarvestDic.RemoveAt(index);
                if (!this.allExistBuildingInfos[i].mWaitHarvestDic.Contains(num) && !this.allExistBuildingInfos[i].isHaveTip.StateChange(num, false))
                {
                    this.allExistBuildingInfos[i].isHaveTip = null;
                }
                break;
            }
        }
    }
    /// <summary>
    /// First record on the grid, or null.
    /// </summary>
    public ExistBuildingInfo GetBuildingData(int _grid)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == _grid)
            {
                return allExistBuildingInfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Building id and only id together pick one copy of a building type, or null.
    /// </summary>
    public ExistBuildingInfo GetBuildingData(int _buildingID, int _onlyId)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == _buildingID && allExistBuildingInfos[i].mOnlyId == _onlyId)
            {
                return allExistBuildingInfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first record of that building id in list order, or null.
    /// </summary>
    public ExistBuildingInfo GetBuildingDataByBuildingID(int _buildingID)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == _buildingID)
            {
                return allExistBuildingInfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns -1 when no record sits on that grid.
    /// </summary>
    public int GetBuildingId(int _grId)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == _grId)
            {
                return allExistBuildingInfos[i].mBuildingId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Builds a new list on each call with every record of id 100001, the same entries the
    /// CaptureUI handlers forward to.
    /// </summary>
    public List<ExistBuildingInfo> GetAllExtend_PlantInfos()
    {
        List<ExistBuildingInfo> list = new List<ExistBuildingInfo>();

        for (int key = 0; key < allExistBuildingInfos.Count; key++)
        {
            if (allExistBuildingInfos[key].mBuildingId == 100001)
            {
                list.Add(allExistBuildingInfos[key]);
            }
        }
        return list;
    }

    /// <summary>
    /// The caller must pass an array of at least two elements: [0] receives the record's current
    /// allowance and [1] the table maximum.
    /// </summary>
    public bool GetBuildingCurAllowsNumberAndAllowsNumber(int id, ref int[] _number)
    {
        for (int i = 0; i < this.allExistBuildingInfos.Count; i++)
        {
            if (this.allExistBuildingInfos[i].mGrid == id)
            {
                _number[0] = this.allExistBuildingInfos[i].mAllowsNumber;
                _number[1] = this.allExistBuildingInfos[i].mData.allowsNumber;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scans from the end, so the most recently listed building with the same uiType and terrain is
    /// the anchor; with none, it falls back to the grid under the camera with z zeroed.
    /// </summary>
    public int GetPlanetPlaceGridAtInit(buildinginfo _info)
    {
        for (int key = allExistBuildingInfos.Count - 1; key >= 0; key--)
        {
            if (allExistBuildingInfos[key].mData.uiType == _info.uiType && allExistBuildingInfos[key].mData.needTerr == _info.needTerr)
            {
                return GetPlanetPlaceGrid(allExistBuildingInfos[key].mOnlyId, _info, allExistBuildingInfos[key].mGrid, allExistBuildingInfos[key].mData.needGrid);
            }
        }
        Vector3 v3 = AppMgr.Instance.mainCamera.transform.position;
        v3.z = 0;
        return MapBase.GetGridIdByPos(v3);
    }

    /// <summary>
    /// Rotates placeFalg by the index of the candidate that was just used, modulo 4. Example:
    /// placeFalg 0 with index 1 gives 3; index 2 gives 2; index 0 leaves it unchanged.
    /// </summary>
    public void PlaceFalgChange(int _j)
    {
        switch (_j)
        {
            case 1:
                placeFalg = (placeFalg + 3) % 4;
                break;
            case 2:
                placeFalg = (placeFalg + 2) % 4;
                break;
            case 3:
                placeFalg = (placeFalg + 1) % 4;
                break;
        }
    }
    /// <summary>
    /// Width of a footprint by cell count: 4 and 6 cells are 2 wide, 9 cells 3 wide, anything else
    /// 1.
    /// </summary>
    private int GetBuilding_Wight_X(int _needGrid)
    {
        switch (_needGrid)
        {
            case 4:
                return 2;
            case 6:
                return 2;
            case 9:
                return 3;
        }
        return 1;
    }
    /// <summary>
    /// Height of a footprint: 4 cells are 2 high, 6 and 9 cells 3 high, anything else 1; so 6 cells
    /// make a 2 by 3 block.
    /// </summary>
    private int GetBuilding_Hight_Y(int _needGrid)
    {
        switch (_needGrid)
        {
            case 4:
                return 2;
            case 6:
                return 3;
            case 9:
                return 3;
        }
        return 1;
    }

    /// <summary>
    /// Direction index in 0 to 3 passed to ComUtil.GetCalculateGrid; set by SetPlaceFalg and
    /// rotated by PlaceFalgChange after each successful placement.
    /// </summary>
    public int placeFalg = 0;

    /// <summary>
    /// Set by AddBuilding together with lastPos, the position of the building just placed;
    /// SetPlaceFalg only acts while this is true.
    /// </summary>
    public bool isConsecutivelyBuilt = false;
    public Vector3 lastPos;

    /// <summary>
    /// Chooses the direction from the quadrant of lastPos relative to the given grid. Example:
    /// lastPos (5, 5) and grid position (3, 2) give x 2, y 3, so placeFalg 0. If either difference
    /// is zero, no branch matches and placeFalg is left as it was.
    /// </summary>
    public void SetPlaceFalg(int _grid)
    {
        if (isConsecutivelyBuilt)
        {
            Vector3 pos = MapBase.GetGridPosById(_grid);
            float x = lastPos.x - pos.x;
            float y = lastPos.y - pos.y;
            if (x > 0 && y > 0)
            {
                placeFalg = 0;
            }
            else if (x > 0 && y < 0)
            {
                placeFalg = 1;
            }
            else if (x < 0 && y < 0)
            {
                placeFalg = 2;
            }
            else if (x < 0 && y > 0)
            {
                placeFalg = 3;
            }
        }
    }

    /// <summary>
    /// Tries each candidate grid around _grid in the order ComUtil.GetCalculateGrid returns; the
    /// first whose whole footprint passes moves the camera there and rotates placeFalg by that
    /// candidate's index.
    /// </summary>
    public int GetPlanetPlaceGrid(int _OnlyId, buildinginfo _building, int _grid, int _needGrid)
    {
        int[] values = ComUtil.GetCalculateGrid(MapBase.GetGridPosById(_grid), GetBuilding_Wight_X(_needGrid), GetBuilding_Hight_Y(_needGrid), placeFalg);
        for (int i = 0; i < values.Length; i++)
        {
            // The footprint is always tested with direction 1, whatever the building's own
            // direction.
            int[] buildingIdList = ComUtil.GetBuildingListIdByGridNumberAndDir(_needGrid, 1, values[i]);
            bool temp = true;
            for (int k = 0; k < buildingIdList.Length; k++)
            {
                // Every cell of the footprint must be free and suit the terrain.
                if (GameData.gridItemInfo[buildingIdList[k]].GetBuidingAttribute() || (!GameData.gridItemInfo[buildingIdList[k]].IsBuiltType(_building.needTerr)) || GameData.gridItemInfo[buildingIdList[k]].CheckTerrainAttribute() != 1)
                {
                    temp = false;
                    break;
                }
            }
            if (temp)
            {
                MapMgr.Instance.MoveCamera(MapBase.GetGridPosById(values[i]), 0.4f, null, DG.Tweening.Ease.OutQuad);
                PlaceFalgChange(i);
                return values[i];
            }
        }

        // With no free candidate, the search restarts from an earlier copy of the same building
        // with a strictly lower only id, so each recursion step lowers the only id and the
        // recursion ends.
        for (int key = allExistBuildingInfos.Count - 1; key >= 0; key--)
        {
            if (_OnlyId > allExistBuildingInfos[key].mOnlyId && allExistBuildingInfos[key].mBuildingId == _building.buildingId)
            {
                if (_OnlyId == 0)
                {
                    MapMgr.Instance.MoveCamera(MapBase.GetGridPosById(_grid), 0.4f, null, DG.Tweening.Ease.OutQuad);
                    return _grid;
                }
                else
                {
                    return GetPlanetPlaceGrid(allExistBuildingInfos[key].mOnlyId, _building, allExistBuildingInfos[key].mGrid, _needGrid);
                }
            }
        }
        // Last resort: the grid under the camera, with z zeroed before the lookup.
        Vector3 v3 = AppMgr.Instance.mainCamera.transform.position;
        v3.z = 0;
        Log.Debug(v3 + "---" + MapBase.GetGridIdByPos(v3));
        return MapBase.GetGridIdByPos(v3);
    }

    /// <summary>
    /// Uses the first building of the same buildingType that has a usable neighbouring cell; only
    /// footprints of 1, 2 or 4 cells are tried. Returns 1, not -1, when nothing fits.
    /// </summary>
    public int GetBuildingGridIdByType(buildinginfo info)
    {
        int grid = -1;
        for (int key = 0; key < allExistBuildingInfos.Count; key++)
        {
            if (allExistBuildingInfos[key].mData.buildingType == info.buildingType)
            {
                switch (info.needGrid)
                {
                    case 1:
                        grid = GetALatticeGrid(allExistBuildingInfos[key].mGrid, 1);
                        if (grid > 0)
                        {
                            return grid;
                        }
                        break;
                    case 2:
                        grid = GetALatticeGrid(allExistBuildingInfos[key].mGrid, 2);
                        if (grid > 0)
                        {

                            return grid;
                        }
                        break;
                    case 4:
                        grid = GetALatticeGrid(allExistBuildingInfos[key].mGrid, 4);
                        if (grid > 0)
                        {
                            return grid;
                        }
                        break;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Returns 1 when no building of that id exists.
    /// </summary>
    public int GetGridIdByBuildingID(int buildingID)
    {
        for (int key = 0; key < allExistBuildingInfos.Count; key++)
        {
            if (allExistBuildingInfos[key].mBuildingId == buildingID)
            {
                return allExistBuildingInfos[key].mGrid;
            }
        }
        return 1;
    }

    /// <summary>
    /// Checks four cells in fixed order and returns the first whose terrain attribute is 1, else
    /// -1. Example: grid 20005 with index 2 tries 20007, 30007, 20003, then 10007. Each of these
    /// indexes must exist in GameData.gridItemInfo.
    /// </summary>
    private int GetALatticeGrid(int grid, int index)
    {
        if (GameData.gridItemInfo[grid + index].CheckTerrainAttribute() == 1)
        {
            return grid + index;
        }
        else if (GameData.gridItemInfo[grid + 10000 + index].CheckTerrainAttribute() == 1)
        {
            return grid + 10000 + index;
        }
        else if (GameData.gridItemInfo[grid - index].CheckTerrainAttribute() == 1)
        {
            return grid - index;
        }
        else if (GameData.gridItemInfo[grid - (10000 - index)].CheckTerrainAttribute() == 1)
        {
            return grid - (10000 - index);
        }
        return -1;
    }
    /// <summary>
    /// Returns the live list, so callers that add or remove entries change this model's state
    /// directly.
    /// </summary>
    public List<ExistBuildingInfo> GetAllBuildingInfo()
    {
        return allExistBuildingInfos;
    }
    /// <summary>
    /// Shows no tip in friend mode and does not replace an existing house tip. Buildings with
    /// prosperity values show the first one (mode 1); others show only the name (mode 0).
    /// </summary>
    public void GetHouseTip(int _grid)
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == _grid && allExistBuildingInfos[i].isHouseTip == null)
            {
                HouseTip tempTip = EntranceSceneCtrl.Instance.simplePool.GetGo<HouseTip>();
                if (allExistBuildingInfos[i].mData.curProsperity.Length > 0)
                {
                    tempTip.InitData(TableMgr.GetLanguageValue(allExistBuildingInfos[i].mData.buildingName), 1, _grid, allExistBuildingInfos[i].mData.curProsperity[0].ToString());
                }
                else
                {
                    tempTip.InitData(TableMgr.GetLanguageValue(allExistBuildingInfos[i].mData.buildingName), 0, _grid);
                }
                tempTip.transform.position = MapBase.GetGridPosById(_grid) + MathUtilLite.mBuilding_HouseTip_Pos;
                allExistBuildingInfos[i].isHouseTip = tempTip;
                break;
            }
        }
    }
    /// <summary>
    /// House tips are removed through TipDes rather than BackPool, the same way HideBuildingTip
    /// removes them.
    /// </summary>
    public void RemoveHouseTip()
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].isHouseTip != null)
            {
                allExistBuildingInfos[i].isHouseTip.TipDes();
                allExistBuildingInfos[i].isHouseTip = null;
            }
        }
    }
    /// <summary>
    /// The argument is compared with mBuildingId. Returns false if any uiType 2 building with that
    /// id is in state 1, 2 or 3, and true otherwise, including when no such building exists.
    /// </summary>
    public bool GetRenewableResourcesState(int _grId)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mBuildingId == _grId && allExistBuildingInfos[i].mData.uiType == 2)
            {
                if (allExistBuildingInfos[i].mState == 3 || allExistBuildingInfos[i].mState == 2 || allExistBuildingInfos[i].mState == 1)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// True when _grid falls inside the footprint of any building whose required terrain equals
    /// _type.
    /// </summary>
    public bool IsTerrainChange(int _grid, int _type)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            int[] temp = ComUtil.GetBuildingListIdByGridNumberAndDir(allExistBuildingInfos[i].mData.needGrid, allExistBuildingInfos[i].mDir, allExistBuildingInfos[i].mGrid);
            for (int k = 0; k < temp.Length; k++)
            {
                if (temp[k] == _grid)
                {
                    if (allExistBuildingInfos[i].mData.needTerr == _type)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Only index 2 creates a tip, and only on a building at that grid without one; the tip is
    /// hidden in friend mode.
    /// </summary>
    private void GetTownHallTip(int _index, object _grid)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (_index == 2 && allExistBuildingInfos[i].mGrid == (int)_grid && allExistBuildingInfos[i].townHallAndBuiltTip == null)
            {
                allExistBuildingInfos[i].townHallAndBuiltTip = EntranceSceneCtrl.Instance.simplePool.GetGo<TownHallAndBuiltTip>();
                allExistBuildingInfos[i].townHallAndBuiltTip.InitData(_index, MapBase.GetGridPosById(allExistBuildingInfos[i].mGrid) + MathUtilLite.mHarves_Tip_PosByGrid(allExistBuildingInfos[i].mBuildingId));
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    allExistBuildingInfos[i].townHallAndBuiltTip.gameObject.SetActive(false);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Index 1 removes the tip of building 60001 wherever it stands; any other case removes the tip
    /// on the given grid. Only the first match is handled.
    /// </summary>
    private void RemoveTownHallTip(int _index, object _mgrid)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (_index == 1 && allExistBuildingInfos[i].mData.buildingId == 60001 && allExistBuildingInfos[i].townHallAndBuiltTip != null)
            {
                allExistBuildingInfos[i].townHallAndBuiltTip.BackPool();
                allExistBuildingInfos[i].townHallAndBuiltTip = null;
                break;
            }
            else if (allExistBuildingInfos[i].mGrid == (int)_mgrid && allExistBuildingInfos[i].townHallAndBuiltTip != null)
            {
                allExistBuildingInfos[i].townHallAndBuiltTip.BackPool();
                allExistBuildingInfos[i].townHallAndBuiltTip = null;
                break;
            }
        }
    }
    /// <summary>
    /// House tips are destroyed and recreated later through GetHouseTip; the other tips are only
    /// deactivated so ShowBuildingTip can reuse them. Sends BuildingManager event 9.
    /// </summary>
    public void HideBuildingTip()
    {
        water_float.SetActive(true);
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].isHouseTip != null)
            {
                allExistBuildingInfos[i].isHouseTip.TipDes();
                allExistBuildingInfos[i].isHouseTip = null;
            }
            if (allExistBuildingInfos[i].townHallAndBuiltTip != null)
            {
                allExistBuildingInfos[i].townHallAndBuiltTip.gameObject.SetActive(false);
            }
            if (allExistBuildingInfos[i].isHaveTip != null)
            {
                allExistBuildingInfos[i].isHaveTip.gameObject.SetActive(false);
            }
            if (allExistBuildingInfos[i].orderTip != null)
            {
                allExistBuildingInfos[i].orderTip.gameObject.SetActive(false);
            }
            if (allExistBuildingInfos[i].casinoTip != null)
            {
                allExistBuildingInfos[i].casinoTip.gameObject.SetActive(false);
            }
        }
        BuildingManager.Instance.SendEvent(9);
    }

    /// <summary>
    /// Friend mode keeps tips hidden. Each tip is repositioned before it is activated, since
    /// buildings may have moved while tips were hidden; building 60001 takes its offset from its
    /// direction and state.
    /// </summary>
    public void ShowBuildingTip()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        water_float.SetActive(false);
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].townHallAndBuiltTip != null)
            {
                if (allExistBuildingInfos[i].mBuildingId == 60001)
                {
                    allExistBuildingInfos[i].townHallAndBuiltTip.transform.position = MapBase.GetGridPosById(allExistBuildingInfos[i].mGrid) + MathUtilLite.TownHall_Tip_Pos_ByLevel(allExistBuildingInfos[i].mDir, allExistBuildingInfos[i].mState);
                }
                else
                {
                    allExistBuildingInfos[i].townHallAndBuiltTip.transform.position = MapBase.GetGridPosById(allExistBuildingInfos[i].mGrid) + MathUtilLite.mHarves_Tip_PosByGrid(allExistBuildingInfos[i].mBuildingId);
                }
                allExistBuildingInfos[i].townHallAndBuiltTip.gameObject.SetActive(true);
            }
            if (allExistBuildingInfos[i].isHaveTip != null)
            {
                allExistBuildingInfos[i].isHaveTip.SetPos(allExistBuildingInfos[i].mGrid, allExistBuildingInfos[i].mData);
                allExistBuildingInfos[i].isHaveTip.gameObject.SetActive(true);
            }
            if (allExistBuildingInfos[i].orderTip != null)
            {
                allExistBuildingInfos[i].orderTip.SetPos(allExistBuildingInfos[i]);
                allExistBuildingInfos[i].orderTip.gameObject.SetActive(true);
            }
            if (allExistBuildingInfos[i].casinoTip != null)
            {
                allExistBuildingInfos[i].casinoTip.SetPos(allExistBuildingInfos[i]);
                allExistBuildingInfos[i].casinoTip.gameObject.SetActive(true);
            }
        }
        BuildingManager.Instance.SendEvent(10);
    }
    /// <summary>
    /// Applies to every record with that building id, creating a tip where one is missing or
    /// returning existing ones to the pool.
    /// </summary>
    public void CasinoTip(int buildingId, bool isShow)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (isShow && allExistBuildingInfos[i].mBuildingId == buildingId && allExistBuildingInfos[i].casinoTip == null)
            {
                allExistBuildingInfos[i].casinoTip = EntranceSceneCtrl.Instance.simplePool.GetGo<CasinoTip>();
                allExistBuildingInfos[i].casinoTip.InitData(allExistBuildingInfos[i]);
                allExistBuildingInfos[i].casinoTip.SetPos(allExistBuildingInfos[i]);
            }
            else if (!isShow && allExistBuildingInfos[i].mBuildingId == buildingId && allExistBuildingInfos[i].casinoTip != null)
            {
                allExistBuildingInfos[i].casinoTip.BackPool();
                allExistBuildingInfos[i].casinoTip = null;
            }
        }
    }

    /// <summary>
    /// A false argument does nothing here; TownHall_AchievemntNotCollectable removes the
    /// achievement tip itself.
    /// </summary>
    private void AchievementTip(bool isShow)
    {
        // Building 60001 with only id 0 must exist, because its grid is read directly from the
        // result.
        int grid = GetBuildingData(60001, 0).mGrid;
        if (isShow)
        {
            GetOrderTip(grid, OrderTipEnum.Game_achievement_get_icon);
        }
    }

    private void PlayerHeadUnLock(AvatarItem obj, bool isUnlock)
    {
        int grid = GetBuildingData(60001, 0).mGrid;
        if (isUnlock)
        {
            GetOrderTip(grid, OrderTipEnum.Game_profile_picture_icon);
        }
        else
        {
            RemoveOrderTip(grid, OrderTipEnum.Game_profile_picture_icon);
        }
    }
    /// <summary>
    /// arg1 is the grid of the target building; friend mode ignores both showing and removing.
    /// </summary>
    private void IntermediateAndAdvancedOrderOrderTip(int arg1, OrderTipEnum arg2, bool arg3)
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        if (arg3)
        {
            GetOrderTip(arg1, arg2);
        }
        else
        {
            RemoveOrderTip(arg1, arg2);
        }
    }
    /// <summary>
    /// Building 60003 with only id 0 must exist for either branch.
    /// </summary>
    private void RefreshPrimaryOrderTipState(bool isCompleted)
    {
        if (isCompleted)
        {
            GetOrderTip(GetBuildingData(60003, 0).mGrid, OrderTipEnum.Game_junOrder_Complete_icon);
        }
        else
        {
            RemoveOrderTip(GetBuildingData(60003, 0).mGrid, OrderTipEnum.Game_junOrder_Complete_icon);
        }
    }
    /// <summary>
    /// A building holds one order tip: a new one is taken from the pool, an existing one is
    /// switched to the new type. Every record on that grid is handled.
    /// </summary>
    private void GetOrderTip(int grid, OrderTipEnum type)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == grid && allExistBuildingInfos[i].orderTip == null)
            {
                allExistBuildingInfos[i].orderTip = EntranceSceneCtrl.Instance.simplePool.GetGo<Pool_OrderTip>();
                allExistBuildingInfos[i].orderTip.InitData(allExistBuildingInfos[i], type);
                allExistBuildingInfos[i].orderTip.SetPos(allExistBuildingInfos[i]);
            }
            else if (allExistBuildingInfos[i].mGrid == grid && allExistBuildingInfos[i].orderTip != null)
            {
                allExistBuildingInfos[i].orderTip.SetType(type);
            }
        }
    }
    /// <summary>
    /// Removes the tip only while it still shows the given type, so a clear for an older type does
    /// not remove a tip already switched to another type.
    /// </summary>
    private void RemoveOrderTip(int grid, OrderTipEnum type)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mGrid == grid && allExistBuildingInfos[i].orderTip != null && allExistBuildingInfos[i].orderTip.GetTipType() == type)
            {
                allExistBuildingInfos[i].orderTip.BackPool();
                allExistBuildingInfos[i].orderTip = null;
            }
        }
    }
    /// <summary>
    /// True when any building with the given id is in state 4 or above.
    /// </summary>
    public bool GetTrademarketTip(int buildID = 60006)
    {
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mData.buildingId == buildID && allExistBuildingInfos[i].mState >= 4)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Builds one character per candidate grid around _grid: "1" for a linked road (uiType 0) or
    /// uiType 5 piece, "2" otherwise. In edit mode, a matching piece whose cell has no building
    /// flag counts as "2". With isGo, linked grids are collected into _grids.
    /// </summary>
    public string GetRoadInfo(int _grid, bool isGo, ref List<int> _grids, bool isRoad, List<ExistBuildingInfo> tmpList)
    {
        string infos = string.Empty;
        int[] gridS = ComUtil.GetCalculateGrid(MapBase.GetGridPosById(_grid), 1, 1, 0);
        for (int j = 0; j < gridS.Length; j++)
        {
            for (int key = 0; key < tmpList.Count; key++)
            {
                if (gridS[j] == tmpList[key].mGrid)
                {
                    if (isRoad)
                    {
                        if (tmpList[key].mData.uiType == 0)
                        {
                            if (GameData.GameState == GameState.EditBuilding && !GameData.gridItemInfo[gridS[j]].GetBuidingAttribute())
                            {
                                infos = MathUtilLite.GetStringAdd(infos, "2");
                            }
                            else
                            {
                                infos = MathUtilLite.GetStringAdd(infos, "1");
                                if (isGo)
                                {
                                    _grids.Add(tmpList[key].mGrid);
                                }
                            }
                        }
                        else
                        {
                            infos = MathUtilLite.GetStringAdd(infos, "2");
                        }
                    }
                    else
                    {
                        if (tmpList[key].mData.uiType == 5)
                        {
                            if (GameData.GameState == GameState.EditBuilding && !GameData.gridItemInfo[gridS[j]].GetBuidingAttribute())
                            {
                                infos = MathUtilLite.GetStringAdd(infos, "2");
                            }
                            else
                            {
                                infos = MathUtilLite.GetStringAdd(infos, "1");
                                if (isGo)
                                {
                                    _grids.Add(tmpList[key].mGrid);
                                }
                            }
                        }
                        else
                        {
                            infos = MathUtilLite.GetStringAdd(infos, "2");
                        }
                    }
                }
            }

            // Pads with "2" when no piece matched this candidate, so position j of the string
            // stays tied to candidate j; four candidates with pieces on the first and third give
            // "1212".
            if (infos.Length != (j + 1))
            {
                infos = MathUtilLite.GetStringAdd(infos, "2");
            }
        }
        return infos;
    }

    /// <summary>
    /// Counts by the table's buildingId, while RetureOnlyId counts by the record's mBuildingId.
    /// </summary>
    public int ReturnCountById(int ID)
    {
        int num = 0;
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (allExistBuildingInfos[i].mData.buildingId == ID)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Converts each server record group into ExistBuildingInfo entries in a fixed order. With
    /// isFriendData true the order flags are left untouched, so loading another player's data does
    /// not change this player's state.
    /// </summary>
    public List<ExistBuildingInfo> ReturnExistBuildingInitsList(Game_data data, bool isFriendData)
    {
        List<ExistBuildingInfo> list = new List<ExistBuildingInfo>();

        for (int i = 0; i < data.plant.Count; i++)
        {
            ExistBuildingInfo building = new ExistBuildingInfo();
            building.mGrid = (int)data.plant[i].grid;
            building.mBuildingId = (int)data.plant[i].id;
            building.mOnlyId = (int)data.plant[i].only_id;
            building.mDir = (int)data.plant[i].direction;
            building.mState = (int)data.plant[i].status;
            building.mAllowsNumber = 1;
            building.mWaitHarvestDic = new List<int>();
            list.Add(building);
        }

        for (int j = 0; j < data.fisher.Count; j++)
        {
            ExistBuildingInfo building2 = new ExistBuildingInfo();
            building2.mGrid = (int)data.fisher[j].grid;
            building2.mBuildingId = (int)data.fisher[j].id;
            building2.mOnlyId = (int)data.fisher[j].only_id;
            building2.mDir = (int)data.fisher[j].direction;
            building2.mState = (int)data.fisher[j].status;
            building2.mAllowsNumber = 1;
            building2.mWaitHarvestDic = new List<int>();
            list.Add(building2);
        }

        for (int k = 0; k < data.livestock.Count; k++)
        {
            ExistBuildingInfo building3 = new ExistBuildingInfo();
            building3.mGrid = (int)data.livestock[k].grid;
            building3.mBuildingId = (int)data.livestock[k].id;
            building3.mOnlyId = (int)data.livestock[k].only_id;
            building3.mDir = (int)data.livestock[k].direction;
            building3.mState = (int)data.livestock[k].status;
            building3.mAllowsNumber = (int)data.livestock[k].count;
            building3.builtTime = (int)data.livestock[k].time;
            building3.mWaitHarvestDic = new List<int>();
            list.Add(building3);
        }

        for (int l = 0; l < data.factory.Count; l++)
        {
            ExistBuildingInfo building4 = new ExistBuildingInfo();
            building4.mGrid = (int)data.factory[l].grid;
            building4.mBuildingId = (int)data.factory[l].id;
            building4.mOnlyId = (int)data.factory[l].only_id;
            building4.mDir = (int)data.factory[l].direction;
            building4.builtTime = (int)data.factory[l].time;
            // A factory in status 4 or above is reset from its queue: with 6 or more products it
            // becomes 4; with fewer it becomes 5 if any slot in grid_list is not idle, else 4.
            // Example: 2 products and one busy slot give 5.
            if ((int)data.factory[l].status > 3)
            {
                if (data.factory[l].product_list.Count < 6)
                {
                    int index = 4;
                    for (int i = 0; i < data.factory[l].grid_list.Count; i++)
                    {
                        if (data.factory[l].grid_list[i].status != Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                        {
                            index = 5;
                        }
                    }
                    building4.mState = index;
                }
                else
                {
                    building4.mState = 4;
                }
            }
            else
            {
                building4.mState = (int)data.factory[l].status;
            }
            building4.mAllowsNumber = (int)data.factory[l].count;
            building4.mWaitHarvestDic = new List<int>();
            list.Add(building4);
        }

        // The drill is a single record, always present, with only id 0.
        ExistBuildingInfo building5 = new ExistBuildingInfo();
        building5.mGrid = (int)data.drill.grid;
        building5.mBuildingId = (int)data.drill.id;
        building5.mDir = (int)data.drill.direction;
        building5.mState = (int)data.drill.status;
        building5.mAllowsNumber = (int)data.drill.count;
        building5.mOnlyId = 0;
        building5.builtTime = (int)data.drill.time;
        list.Add(building5);
        // Setting the list after Add still reaches the stored entry, because the list holds the
        // same object.
        building5.mWaitHarvestDic = new List<int>();

        for (int n = 0; n < data.special.Count; n++)
        {
            ExistBuildingInfo building6 = new ExistBuildingInfo();
            building6.mGrid = (int)data.special[n].grid;
            building6.mBuildingId = (int)data.special[n].id;
            building6.mOnlyId = (int)data.special[n].only_id;
            building6.mDir = (int)data.special[n].direction;
            building6.mState = (int)data.special[n].status;
            building6.mAllowsNumber = 1;
            building6.builtTime = (int)data.special[n].time;

            // Only state 4 of buildings 60004 or 60005 sets the order flags.
            if(building6.mState == 4 && !isFriendData)
            {
                if(building6.mBuildingId == 60004)
                {
                    orderPort = true;
                }
                if (building6.mBuildingId == 60005)
                {
                    orderAir = true;
                }
            }
            list.Add(building6);
        }

        // Reproducible records carry no only id or build time from the data.
        for (int num = 0; num < data.reproducible.Count; num++)
        {
            ExistBuildingInfo building7 = new ExistBuildingInfo();
            building7.mGrid = (int)data.reproducible[num].grid;
            building7.mBuildingId = (int)data.reproducible[num].id;
            building7.mDir = (int)data.reproducible[num].direction;
            building7.mState = (int)data.reproducible[num].status;
            building7.mAllowsNumber = 1;
            list.Add(building7);
        }

        // Decorations of uiType 0 and uiType 5 are numbered by separate counters in list order;
        // types 0, 5, 0 get only ids 0, 0, 1.
        int tempNum = 0;
        int tempNum3 = 0;
        for (int num2 = 0; num2 < data.decorate.Count; num2++)
        {
            ExistBuildingInfo building8 = new ExistBuildingInfo();
            building8.mGrid = (int)data.decorate[num2].grid;
            building8.mBuildingId = (int)data.decorate[num2].id;
            building8.mDir = (int)data.decorate[num2].direction;

            if (building8.mData.uiType == 0)
            {
                building8.mOnlyId = tempNum;
                tempNum++;
            }
            if(building8.mData.uiType == 5)
            {
                building8.mOnlyId = tempNum3;
                tempNum3++;
            }
            list.Add(building8);
        }
        return list;
    }
    /// <summary>
    /// Keeps the first record seen for each grid and removes later ones; the i-- makes the loop
    /// re-read the element that shifted into the removed slot. Example: grids 5, 8, 5 keep the
    /// first two.
    /// </summary>
    private void TempCheckGridError()
    {
        List<int> temp = new List<int>();
        for (int i = 0; i < allExistBuildingInfos.Count; i++)
        {
            if (temp.Contains(allExistBuildingInfos[i].mGrid))
            {
                allExistBuildingInfos.Remove(allExistBuildingInfos[i]);
                i--;
            }
            else
            {
                temp.Add(allExistBuildingInfos[i].mGrid);
            }
        }
    }

    /// <summary>
    /// Shows the achievement tip on building 60001.
    /// </summary>
    private void TownHall_AchievemntCollectable()
    {
        AchievementTip(true);
    }

    /// <summary>
    /// If the stored town hall flag is set, the tip becomes the profile-picture type; otherwise the
    /// achievement tip on building 60001's grid is removed.
    /// </summary>
    private void TownHall_AchievemntNotCollectable()
    {
        AchievementTip(false);
        if (PlayerProfile.LoadTownHallIsTip())
        {
            PlayerHeadUnLock(null, true);
        }
        else
        {
            int grid = GetBuildingData(60001, 0).mGrid;
            RemoveOrderTip(grid, OrderTipEnum.Game_achievement_get_icon);
        }
    }

    private const string ONE = "1";
    private const string TWO = "2";
    /// <summary>
    /// Loaded once in OnInitData and parented under this object; HideBuildingTip shows it, while
    /// ShowBuildingTip and the CaptureUI handlers hide it.
    /// </summary>
    GameObject water_float;
}
