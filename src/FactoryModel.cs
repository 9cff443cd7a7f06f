/*
 * Keeps a static per-grid table of factory production queues and drives their timers. Each
 * building, keyed by grid, holds an ordered box list whose first box is the one being processed,
 * plus a ProList of finished products. SomeBoxEnterBuilt queues work, and TimeDelay timers call
 * FinishProductProcessing when box 0 completes, which then promotes the next waiting box; the
 * diamond-skip callback does the same early. InitData rebuilds the table from server records, and
 * JudeBothBoxState restores timers from stored maturation times. Box order is kept by sorting on
 * Index and renumbering after each change.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using SimpleJson;

public class FactoryModel
{
	/// <summary>
	/// Raised after InitData rebuilds the table; it is null while nobody has subscribed, hence the
	/// null check before invoking.
	/// </summary>
	public static Action Event_FactoryModelUpdate;

	/// <summary>
	/// Keyed by building grid. Most methods treat box list position 0 as the head of the queue, the
	/// only box that gets a timer when work starts.
	/// </summary>
	private static Dictionary<int, FactoryBuildingData> buildingDataDict = new Dictionary<int, FactoryBuildingData>();

	public static Dictionary<int, FactoryBuildingData> BuildingDataDict
	{
		get
		{
			return buildingDataDict;
		}
	}

	/// <summary>
	/// Rebuilds the table from server records. Old boxes have their timers detached first so none
	/// of them fires FinishProductProcessing against the rebuilt data. A grid that appears twice in
	/// _infos makes Dictionary.Add throw.
	/// </summary>
	public static void InitData(List<Game_data_factory_info> _infos)
	{
        foreach (FactoryBuildingData data in buildingDataDict.Values)
        {
            for (int i = 0; i < data.BoxDataList.Count; i++)
            {
                TimeDelay.DetachTimeDelay(data.BoxDataList[i].CompleteTimeDelay);
                data.BoxDataList[i].CompleteTimeDelay = null;
            }
        }
		buildingDataDict.Clear();
		foreach (Game_data_factory_info info in _infos)
		{
			buildingDataDict.Add((int)info.grid, FactoryBuildingData.ParseFromProtobuffData(info));
		}
        // Restarts timers for boxes that were running when the records were taken, before
        // listeners hear of the update.
        JudeBothBoxState();
        if (Event_FactoryModelUpdate != null)
        {
            Event_FactoryModelUpdate.Invoke();
        }
	}

    /// <summary>
    /// Sends event 54 once for each finished product of each building, the same event id
    /// FinishProductProcessing sends through another sender when a product completes.
    /// </summary>
    public static void RefInitBuildingProductTip()
    {
        foreach (FactoryBuildingData data in buildingDataDict.Values)
        {
            for (int i = 0; i < data.ProList.Count; i++)
            {
                PlayerDate.Instance.SendEvent(54, data.Grid, data.ProList[i]);
            }
        }
    }

	/// <summary>
	/// Grows an existing building by one idle box; unknown grids are ignored. The new box's index
	/// comes from _info.mAllowsNumber minus one, so mAllowsNumber 3 gives index 2, while the stored
	/// AllowsNumber is incremented separately.
	/// </summary>
	public static void AddFactoryBuildingBoxData(ExistBuildingInfo _info)
	{
		if (buildingDataDict.ContainsKey(_info.mGrid))
		{
            buildingDataDict[_info.mGrid].AllowsNumber++;
			buildingDataDict[_info.mGrid].BoxDataList.Add(FactoryBoxData.InitBoxData(_info.mAllowsNumber - 1, Factory_grid_status.FACTORY_GRID_STATUS_IDLE, 0, _info.mAllowsNumber - 1, 0));
		}
	}

	/// <summary>
	/// Replaces the stored data only while the building has no boxes, so a building with queued
	/// work keeps its state. The grid must already be a key, because the indexer throws otherwise.
	/// </summary>
	public static void AddFactoryBuildingData(ExistBuildingInfo _info)
	{
        if (buildingDataDict[_info.mGrid].BoxDataList.Count == 0)
        {
            buildingDataDict[_info.mGrid] = FactoryBuildingData.AddFactoryBuildingData(_info);
        }
	}

    /// <summary>
    /// Adds a fresh entry only for an unknown grid; an existing entry is left as it is.
    /// </summary>
    public static void AddFactoryBuildingDataInit(ExistBuildingInfo _info)
    {
        if (!buildingDataDict.ContainsKey(_info.mGrid))
        {
            buildingDataDict.Add(_info.mGrid, FactoryBuildingData.AddFactoryBuildingData(_info));
        }
    }

	/// <summary>
	/// Moves a building's record to a new grid key. Live timers are retargeted so their
	/// FinishProductProcessing callback receives the new key. Add runs before Remove, and
	/// Dictionary.Add throws if _newGrid is already a key.
	/// </summary>
	public static void FactoryBuildingGridChange(int _oldGrid, int _newGrid)
	{
		if (buildingDataDict.ContainsKey(_oldGrid))
		{
			FactoryBuildingData buildingData = buildingDataDict[_oldGrid];
			buildingData.Grid = _newGrid;
			for (int i = 0; i < buildingData.BoxDataList.Count; i++)
			{
				if (buildingData.BoxDataList[i].CompleteTimeDelay != null)
				{
					buildingData.BoxDataList[i].CompleteTimeDelay.UpdateObject(_newGrid);
				}
			}
			buildingDataDict.Add(_newGrid, buildingData);
			buildingDataDict.Remove(_oldGrid);
		}
	}

    /// <summary>
    /// Returns true when no box of the building is idle, by counting non-idle boxes against the
    /// list size; a building with no boxes gives 0 == 0 and returns true.
    /// </summary>
    public static bool CheckCurrentBoxStatus(int _grid)
    {
        int index = 0;
        if(buildingDataDict.ContainsKey(_grid))
        {
            List<FactoryBoxData> boxDataList = buildingDataDict[_grid].BoxDataList;
            for(int i = 0; i<boxDataList.Count;i++)
            {
                if (boxDataList[i].Status != Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                { 
                        index++;
                }
            }

        }

        if (index == buildingDataDict[_grid].BoxDataList.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns two values: the remaining time of box 0's timer and the product's full putTime, e.g.
    /// [30, 60] for a 60-unit product with 30 left. An unknown grid, or a box 0 that is not running
    /// with a timer, gives [-1, -1].
    /// </summary>
    public static List<int> GetTimeDelayForId(int _grid)
    {
        List<int> state = new List<int>();
        if (buildingDataDict.ContainsKey(_grid))
        {
            FactoryBoxData box = buildingDataDict[_grid].BoxDataList[0];
            if (box.Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING && box.CompleteTimeDelay != null)
            {
                state.Add((int)box.CompleteTimeDelay.GetRemainingTime());
                state.Add(TableMgr.Instance.GetProductinInfoById(box.ProId).putTime);
            }
        }
        if (state.Count == 0)
        {
            state.Add(-1);
            state.Add(-1);
        }
        return state;
    }

    /// <summary>
    /// Shortens each started, running box's timer by the product's putTime scaled by the buff value
    /// of type 5; with putTime 100 and a value of 0.2, 20 is removed. Boxes that are running but
    /// not started are skipped.
    /// </summary>
    public static void OperahouseReduceProcessingTime()
    {
        foreach (FactoryBuildingData data in buildingDataDict.Values)
        {
            foreach (FactoryBoxData box in data.BoxDataList)
            {
                if (box.Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING && box.IsStart)
                {
                    int remainTime = TableMgr.Instance.GetProductinInfoById(box.ProId).putTime;
                    float result = remainTime * OperahouseSystem.instance.GetBuffType_Value(5);
                    box.CompleteTimeDelay.DelDelayTime(result);
                }
            }
        }
    }

	/// <summary>
	/// Queues product _proId on a building and returns whether a box took it. An idle head box
	/// starts at once. Otherwise, while the head is running, the first idle box becomes WAITING
	/// with its full putTime stored as MaturationTime. Returns false for an unknown grid, when no
	/// box is idle, or when the head is in another state.
	/// </summary>
	public static bool SomeBoxEnterBuilt(int _grid, int _proId,bool isDiamand)
	{
        if (buildingDataDict.ContainsKey(_grid))
        {
            List<FactoryBoxData> boxList = buildingDataDict[_grid].BoxDataList;
            if (buildingDataDict[_grid].BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
            {
                boxList[0].Status = Factory_grid_status.FACTORY_GRID_STATUS_RUNNING;
                boxList[0].ProId = _proId;
                boxList[0].IsDiamond = isDiamand;
                // Indices are numbered from 1 instead of 0 when ProList holds six or more
                // products, the same offset FinishProductProcessing and the diamond callback use.
                for (int i = 0; i < boxList.Count; i++)
                {
                    if (buildingDataDict[_grid].ProList.Count >= 6)
                    {
                        boxList[i].Index = i + 1;
                    }
                    else
                    {
                        boxList[i].Index = i;
                    }
                }
                // With six or more finished products the head is marked running but not started:
                // no timer is created and the building shows UsualStatus. GetNetBoxRun can start
                // it later.
                if (buildingDataDict[_grid].ProList.Count >= 6)
                {
                    boxList[0].IsStart = false;
                    BuildingManager.Instance.SendEvent(43, _grid, InitialBuildingState.UsualStatus);
                    boxList[0].MaturationTime = (TableMgr.Instance.GetProductinInfoById(boxList[0].ProId).putTime);
                    return true;
                }
                boxList[0].IsStart = true;

                BuildingManager.Instance.SendEvent(43, _grid, InitialBuildingState.WorkingStatus);
                boxList[0].MaturationTime = (TableMgr.Instance.GetProductinInfoById(boxList[0].ProId).putTime);
                // Here MaturationTime is a duration, passed straight to the timer with the grid as
                // the callback's object.
                boxList[0].CompleteTimeDelay = TimeDelay.DelayFactory(boxList[0].MaturationTime, FinishProductProcessing, _grid, false);
                return true;
            }
            else if(boxList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
            {
                for (int i = 0; i < boxList.Count; i++)
                {
                    if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                    {
                        boxList[i].Status = Factory_grid_status.FACTORY_GRID_STATUS_WAITING;
                        boxList[i].ProId = _proId;
                        boxList[i].MaturationTime = (TableMgr.Instance.GetProductinInfoById(boxList[i].ProId).putTime);
                        boxList[i].IsDiamond = isDiamand;
                        return true;
                    }
                }
            }
            return false;
        }
        else
        {
            Log.Error("不在对应格子ID的信息");
            return false;
        }
	}

	/// <summary>
	/// Timer callback for the head box. exceedTime is how far past the due point the call happens,
	/// and that overrun is spent on waiting boxes in order, so several products can finish in one
	/// call. Finished boxes move to the back of the list, then the next waiting box becomes the
	/// running head.
	/// </summary>
	public static void FinishProductProcessing(object _grid, int exceedTime)
	{	
		int grid = (int)_grid;
		int proId = 0;
		if (buildingDataDict.ContainsKey(grid))
		{
			List<FactoryBoxData> boxList = buildingDataDict[grid].BoxDataList;
			if (boxList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
			{
				proId = boxList[0].ProId;
				boxList[0].ProId = 0;
				boxList[0].MaturationTime = 0;
				boxList[0].Status = Factory_grid_status.FACTORY_GRID_STATUS_IDLE;
		        boxList[0].IsStart = false;
				// An Index equal to the list size makes the finished box sort after every other
				// box; the list is then renumbered 0..n-1.
				boxList[0].Index = boxList.Count;
			}
			boxList.Sort((FactoryBoxData a, FactoryBoxData b) =>
			{
				return a.Index.CompareTo(b.Index);
			});
			for (int i = 0; i < boxList.Count; i++)
			{
				boxList[i].Index = i;
			}
			EntranceSceneCtrl.Instance.SendEvent(54, grid, proId);
			buildingDataDict[grid].ProList.Add(proId);
            // Example: exceedTime 50 with waiting boxes of 30 and 40. The first finishes (50 - 30
            // > 0) and leaves 20; the second keeps 40 - 20 = 20 and the loop stops. A box whose
            // time equals the overrun does not finish, because the test is strictly greater than
            // zero.
            if (exceedTime > 0)
            {
                for (int i = 0; i < boxList.Count; i++)
                {
                    if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_WAITING)
                    {
                        if (exceedTime - boxList[i].MaturationTime > 0 && buildingDataDict[grid].ProList.Count < 6)
                        {
                            EntranceSceneCtrl.Instance.SendEvent(54, grid, boxList[i].ProId);
                            buildingDataDict[grid].ProList.Add(boxList[i].ProId);
                            exceedTime -= boxList[i].MaturationTime;
                            boxList[i].MaturationTime = 0;
                            boxList[i].ProId = 0;
                            boxList[i].Status = Factory_grid_status.FACTORY_GRID_STATUS_IDLE;
                            boxList[i].IsStart = false;
                            // Count + i keeps finished boxes behind the still-waiting ones, in
                            // their original order, after the sort.
                            boxList[i].Index = boxList.Count + i;
                        }
                        else
                        {
                            boxList[i].MaturationTime -= exceedTime;
                            break;
                        }
                    }
                }
            }
			boxList.Sort((FactoryBoxData a, FactoryBoxData b) =>
			{
				return a.Index.CompareTo(b.Index);
			});
			for (int i = 0; i < boxList.Count; i++)
			{
				boxList[i].Index = i;
			}
            bool isWorking = false;
			// Promotes the first waiting box to running. Its MaturationTime already holds the
			// remaining time, reduced by any overrun above. With six or more finished products it
			// stays unstarted and gets no timer.
			for (int i = 0; i < boxList.Count; i++)
			{
				if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_WAITING)
				{
                    boxList[i].Status = Factory_grid_status.FACTORY_GRID_STATUS_RUNNING;
					if (buildingDataDict[grid].ProList.Count >= 6)
					{
						boxList[i].IsStart = false;
						break;
					}
                    else
                    {
                        boxList[i].IsStart = true;
                    }
					boxList[i].CompleteTimeDelay = TimeDelay.DelayFactory(boxList[i].MaturationTime, FinishProductProcessing, _grid, false);
                    isWorking = true;
                    BuildingManager.Instance.SendEvent(43, _grid, InitialBuildingState.WorkingStatus);
					break;
				}
			}
            if (!isWorking)
            {
                BuildingManager.Instance.SendEvent(43, _grid, InitialBuildingState.UsualStatus);
            }
		}
		// The final renumbering applies the one-step offset when ProList holds six or more
		// products.
		for (int i = 0; i < buildingDataDict[grid].BoxDataList.Count; i++)
		{
			if (buildingDataDict[grid].ProList.Count >= 6)
			{
				buildingDataDict[grid].BoxDataList[i].Index = i + 1;
			}
			else
			{
				buildingDataDict[grid].BoxDataList[i].Index = i;
			}
		}
		// If the factory UI shows this building it is refreshed: a full rebuild after an overrun,
		// since several boxes may have changed, and otherwise event 134 with the finished product
		// id.
		if (UIMgr.Instance.isOpenUI("FactoryUI") && grid == FactoryUICtrl.Instance.CurrentBuildingData.Grid)
		{
			UIEventManger.Instance.SendEvent(89, null, null);
            if(exceedTime > 0)
            {
                FactoryUICtrl.Instance.InitializedUI(grid);
            }
            else
            {
                UIEventManger.Instance.SendEvent(134, 0, proId);
            }
		}
        // Advances the tutorial when it is at the skip-produce step.
        if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipProduce)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
	}

    /// <summary>
    /// Starts a head box held back by the product threshold, only for type 1. TimeDelayStartRun
    /// creates its timer, then the indices are renumbered from 0.
    /// </summary>
    public static void GetNetBoxRun(int grid, int type = 1)
    {
        if (BuildingDataDict[grid].BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING && !BuildingDataDict[grid].BoxDataList[0].IsStart && type == 1)
        {
            TimeDelayStartRun(grid);
            BuildingDataDict[grid].BoxDataList[0].IsStart = true;
                    for (int i = 0; i < BuildingDataDict[grid].BoxDataList.Count; i++)
                    {
                        BuildingDataDict[grid].BoxDataList[i].Index = i;
                    }
		}
	}

	/// <summary>
	/// Gives a running head box a fresh timer of the product's full putTime, replacing any
	/// remaining time stored in MaturationTime. The working-status event is sent even when the head
	/// is not running.
	/// </summary>
	public static void TimeDelayStartRun(int _grid)
	{
		if (BuildingDataDict[_grid].BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
		{
			BuildingDataDict[_grid].BoxDataList[0].MaturationTime = (TableMgr.Instance.GetProductinInfoById(BuildingDataDict[_grid].BoxDataList[0].ProId).putTime);
			BuildingDataDict[_grid].BoxDataList[0].CompleteTimeDelay = TimeDelay.DelayFactory(BuildingDataDict[_grid].BoxDataList[0].MaturationTime, FinishProductProcessing, _grid, false);
            BuildingDataDict[_grid].BoxDataList[0].IsStart = true;
		}
        BuildingManager.Instance.SendEvent(43, _grid, InitialBuildingState.WorkingStatus);
	}

    /// <summary>
    /// Restores timers and statuses after loading. Each building's boxes are sorted by Index. A
    /// waiting head becomes running but unstarted and shifts later indices by one, and a running
    /// head is marked started. Started running boxes get a timer of MaturationTime minus the server
    /// timestamp, so here MaturationTime is an absolute time: 1000 with timestamp 940 gives a
    /// 60-unit delay.
    /// </summary>
    public static void JudeBothBoxState()
    {
        bool isWorking = false;
        foreach (FactoryBuildingData data in buildingDataDict.Values)
        {
            // Buildings without boxes are skipped, since the head checks below read box 0.
            if (data.BoxDataList.Count == 0)
            {
                continue;
            }
            data.BoxDataList.Sort((FactoryBoxData a, FactoryBoxData b) =>
            {
                return a.Index.CompareTo(b.Index);
            });
            int index= 0;
            if (data.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_WAITING)
            { 
                data.BoxDataList[0].Status = Factory_grid_status.FACTORY_GRID_STATUS_RUNNING;
                data.BoxDataList[0].IsStart = false;
                index = 1;
                isWorking = false;
            }
            else if (data.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
            {
                data.BoxDataList[0].IsStart = true;
                index = 0;
                isWorking = true;
            }

            for (int i = 0; i < data.BoxDataList.Count; i++)
            {
                if (data.BoxDataList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING && data.BoxDataList[i].IsStart)
                {
                    isWorking = true;
                    data.BoxDataList[i].CompleteTimeDelay = TimeDelay.DelayFactory(data.BoxDataList[i].MaturationTime-GameData.mServerTimestamp, FinishProductProcessing, data.Grid, false);
                    BuildingManager.Instance.SendEvent(43, data.Grid, InitialBuildingState.WorkingStatus);
                }
                data.BoxDataList[i].Index = i + index;
            }
            if (!isWorking)
            {
                BuildingManager.Instance.SendEvent(43, data.Grid, InitialBuildingState.UsualStatus);
            }
        }                        
    }

    /// <summary>
    /// Server reply to a diamond skip. Completes the first running box, detaches its timer and
    /// starts the next waiting box. Returns the skipped product id, or 0 if none was found.
    /// </summary>
    public static int UseDiamondSkipProcessProCallBack(object data)
    {
        Server_common_response2 response = data as Server_common_response2;
        // Only the first entry of the response list is read, and its grid selects the building.
        int grid = (int)response.list[0].grid;
        int proId = 0;
        if (buildingDataDict.ContainsKey((int)response.list[0].grid))
        {
            List<FactoryBoxData> boxList = buildingDataDict[(int)response.list[0].grid].BoxDataList;
            for (int i = 0; i < boxList.Count; i++)
            {
                if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
                {
                    proId = boxList[i].ProId;
                    boxList[i].ProId = 0;
                    boxList[i].MaturationTime = 0;
                    boxList[i].Status = Factory_grid_status.FACTORY_GRID_STATUS_IDLE;
                    // Count + i moves the cleared box behind all others for the sort.
                    boxList[i].Index = boxList.Count + i;
                    boxList[i].IsStart = false;
                    TimeDelay.DetachTimeDelay(boxList[i].CompleteTimeDelay);
                    boxList[i].CompleteTimeDelay = null;
                    break;
                }
            }
            boxList.Sort((FactoryBoxData a, FactoryBoxData b) =>
            {
                return a.Index.CompareTo(b.Index);
            });
            for (int i = 0; i < boxList.Count; i++)
            {
                if (buildingDataDict[grid].ProList.Count >= 6)
                {
                    boxList[i].Index = i + 1;
                }
                else
                {
                    boxList[i].Index = i;
                }
            }
            bool isWorking = false;
            for (int i = 0; i < boxList.Count; i++)
            {
                if (boxList[i].Status == Factory_grid_status.FACTORY_GRID_STATUS_WAITING)
                {
                    boxList[i].Status = Factory_grid_status.FACTORY_GRID_STATUS_RUNNING;
                    if (buildingDataDict[grid].ProList.Count >= 6)
                    {
                        boxList[i].IsStart = false;
                        break;
                    }
                    else
                    {
                        boxList[i].IsStart = true;
                    }
                    // Unlike in FinishProductProcessing, the promoted box restarts from its full
                    // putTime rather than its stored MaturationTime.
                    boxList[i].MaturationTime = (TableMgr.Instance.GetProductinInfoById(boxList[i].ProId).putTime);
                    boxList[i].CompleteTimeDelay = TimeDelay.DelayFactory(boxList[i].MaturationTime, FinishProductProcessing, (int)response.list[0].grid, false);
                    isWorking = true;
                    BuildingManager.Instance.SendEvent(43, (int)response.list[0].grid, InitialBuildingState.WorkingStatus);
                    break;
                }
            }
            if(!isWorking)
            {
                BuildingManager.Instance.SendEvent(43, (int)response.list[0].grid, InitialBuildingState.UsualStatus);
            }
        }
        // The skipped product is not added to ProList here; the caller receives its id.
        return proId;
    } 
}
