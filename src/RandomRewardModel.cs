/*
 * Spawns and tracks the town's random reward boxes of three types (1, 2, 3), which are stored at
 * array index type minus one and each run on their own repeating timer. InitData loads the server
 * snapshot and the per-type spawn allowances from PlayerPrefs and restores existing boxes. It then
 * passes each type's time left to CreateRandomReward, which either schedules a TimeDelay or, if
 * the due time has passed, spawns the boxes missed meanwhile. Each timer callback spawns one box
 * and schedules the next. The chain stops while a type is at its on-map cap or out of allowance,
 * until DestroyRandomReward restarts it. mBiologicalDic and mPrefab are both keyed by the grid id
 * a box was spawned on and must change together.
 */
using GameEvent;
using System;
using System.Collections.Generic;
using UnityEngine;
using PRITANIA;

/// <summary>
/// Acts as an event node so it can react to entering and leaving the town edit map, where its boxes
/// are parked in destroyCount and later rebuilt.
/// </summary>
public class APRandomRewardModel : EventNode, IEventListener
{
    /// <summary>
    /// Spawn period in seconds per type index: 8 hours for type 1, 1 hour for type 2, 3 minutes for
    /// type 3.
    /// </summary>
    int[] reapTime = { 28800, 3600, 180 };
    /// <summary>
    /// 距上次生成刷新宝箱的时间
    /// </summary>
    int[] coutTime = new int[3];
    /// <summary>
    /// Indexes 0 to 2 hold the remaining spawn allowance per type, mirrored in PlayerPrefs as
    /// "smallRandomReward" plus index; index 3 holds the "isSameDay" counter that Reset increments.
    /// </summary>
    int[] maxCount = new int[4];
    /// <summary>
    /// Default allowances used when PlayerPrefs has no stored value and restored by Reset.
    /// </summary>
    int[] MaxSmall = { 3, 6, 120 };//最大数量大中小

    /// <summary>
    /// 跟生成宝箱相关的定时器
    /// </summary>
    TimeDelayData[] td = new TimeDelayData[3];
    /// <summary>
    /// 存储生成好的礼盒的字典
    /// </summary>
    Dictionary<int, RandomStruct> mBiologicalDic = new Dictionary<int, RandomStruct>();
    /// <summary>
    /// 存储礼盒动画的字典
    /// </summary>
    Dictionary<int, GameObject> mPrefab = new Dictionary<int, GameObject>();

    /// <summary>
    /// 跳场景时存储已被捡光的礼盒  关卡编辑器模式生效
    /// </summary>
    Dictionary<int, int> destroyCount = new Dictionary<int, int>();

    /// <summary>
    /// 协议定时轮训生成宝箱
    /// </summary>
    /// <param name="obj"></param>
    void RandomRewardCallBack(object obj)
    {
        // When the allowance for this type is used up, nothing spawns and no new timer is set, so
        // the chain for that type ends here.
        if (maxCount[(int)obj]>0)
        {
            // A null span selects the plain timer path in CreateRandomReward: one box and one more
            // period.
            CreateRandomReward((int)obj, null);
        }
        
    }

    /// <summary>
    /// 生成随机宝箱
    /// </summary>
    private void CreateRandomReward(int randomTpye, object mySpan)
    {
        // A non-null span is the catch-up path used at load and on recovery; it carries coutTime
        // minus the current server time.
        if (mySpan != null)
        {
            TimeSpan ts = (TimeSpan)mySpan;
            // A span of zero or less means the due timestamp has already been reached or passed,
            // so one or more periods have elapsed.
            if (ts.TotalSeconds <= 0) //时间差是未来
            {
                // Type 3 never catches up on missed periods; it only restarts a full three-minute
                // timer.
                if (randomTpye == 2)
                {
                    td[randomTpye] = TimeDelay.Delay(reapTime[randomTpye], RandomRewardCallBack, randomTpye);
                }
                else if (JudgeIsNotMaxCount(randomTpye + 1))
                {
                    // Counts the elapsed periods. Example: type 2 with ts = -7300 gives (int)-7300
                    // / 3600 = -2 (truncated toward zero), so abs = 2 + 1 = 3 boxes due.
                    int abs = Mathf.Abs((int)ts.TotalSeconds / reapTime[randomTpye]) + 1;
                    // Clamps the due number to what the on-map cap still allows; continuing the
                    // example with no type 2 box present, 0 + 3 > 2 so 2 are spawned.
                    int count = AddCount(abs, randomTpye + 1);

                    if (count > 0)
                    {
                        // Moves the due timestamp forward by every elapsed period, not just the
                        // spawned count. In the example it goes from now - 7300 to now + 3500, so
                        // the next timer fires in 3500 seconds.
                        coutTime[randomTpye] += reapTime[randomTpye] * abs;
                        td[randomTpye] = TimeDelay.Delay(coutTime[randomTpye] - GameData.mServerTimestamp, RandomRewardCallBack, randomTpye);
                        for (int i = 0; i < count; i++)
                        {
                            int gridId = GameData.GetRandomRewardPos(randomTpye + 1);
                            RandomStruct biolog = new RandomStruct(randomTpye + 1, gridId);
                            if (!mBiologicalDic.ContainsKey(gridId))
                            {
                                // The allowance is only charged when the in-memory isSameDay
                                // counter equals the one stored in PlayerPrefs.
                                if (maxCount[3] == PlayerPrefs.GetInt("isSameDay",-1))
                                {
                                    AddBiologicalBase(gridId, biolog,true);
                                }
                                else
                                {
                                    AddBiologicalBase(gridId, biolog, false);
                                }

                                //协议
                                if (biolog.tpye == 1)
                                {
                                    // Type 1 reports its new big_time and type 2 its new
                                    // medium_time; type 3 boxes are never reported to the server.
                                    RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biolog.tpye, gridId, true, true, false);
                                }
                                else if (biolog.tpye == 2)
                                {
                                    RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biolog.tpye, gridId, true, false, true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The due time is still ahead, so only a timer for the remaining seconds is armed
                // and nothing spawns.
                td[randomTpye] = TimeDelay.Delay(coutTime[randomTpye] - GameData.mServerTimestamp, RandomRewardCallBack, randomTpye);
            }
        }
        else
        {
            // While the type is at its on-map cap, nothing spawns and no new timer is armed;
            // DestroyRandomReward restarts the timer when a box is picked up.
            if (JudgeIsNotMaxCount(randomTpye + 1))
            {
                coutTime[randomTpye] += reapTime[randomTpye];
                td[randomTpye] = TimeDelay.Delay(reapTime[randomTpye], RandomRewardCallBack, randomTpye);

                // If the random position already holds a box, the spawn is silently skipped, but
                // the period and timer have already advanced.
                int gridId = GameData.GetRandomRewardPos(randomTpye + 1);
                RandomStruct biolog = new RandomStruct(randomTpye + 1, gridId);
                if (!mBiologicalDic.ContainsKey(gridId))
                {
                    // Boxes from the timer path always consume one unit of allowance.
                    AddBiologicalBase(gridId, biolog,true);

                    //协议
                    if (biolog.tpye == 1)
                    {
                        RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biolog.tpye, gridId, true, true, false);
                    }
                    else if (biolog.tpye == 2)
                    {
                        RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biolog.tpye, gridId, true, false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断该类型是否超出最大值
    /// </summary>
    /// <returns></returns>
    private bool JudgeIsNotMaxCount(int type)
    {
        // Returns true while the type is below its on-map cap (1 big, 2 medium, 6 small), counting
        // only boxes currently in mBiologicalDic; unknown types always pass.
        int count = 0;
        foreach (var one in mBiologicalDic)
        {
            if (one.Value.tpye == type)
            {
                count++;
            }
        }

        switch (type)
        {
            case 1:
                if (count >= 1)
                {
                    return false;
                }
                break;
            case 2:
                if (count >= 2)
                {
                    return false;
                }
                break;
            case 3:
                if (count >= 6)
                {
                    return false;
                }
                break;
            default:
                break;
        }


        return true;
    }

    /// <summary>
    /// 确认上线可生成几个宝箱个数 并返回
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    private int AddCount(int count, int type)
    {
        // Returns how many of the requested boxes fit under the on-map cap. Type 1 ignores the
        // requested count and yields 1 or 0. Example: type 3 with 4 on the map and 5 requested
        // yields 6 - 4 = 2.
        int cou = 0;
        foreach (var one in mBiologicalDic)
        {
            if (one.Value.tpye == type)
            {
                cou++;
            }
        }
        switch (type)
        {
            case 1://大宝箱只能生成一个
                if (cou == 0)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 2://中宝箱
                if ((cou + count) <= 2)
                {
                    return count;
                }
                return 2 - cou;
            case 3://小宝箱
                if ((cou + count) <= 6)
                {
                    return count;
                }
                return 6 - cou;
            default:
                return 0;
        }
    }



    /// <summary>
    /// 生成随机宝箱
    /// </summary>
    /// <param name="id">种植坐标id</param>
    /// <param name="biolog">生成随机宝箱实体</param>
    private void AddBiologicalBase(int id, RandomStruct biolog,bool isChangeMax)
    {
        // Grid ids of zero or below are rejected, as are ids that already hold a box, so
        // duplicates never reach the dictionaries.
        if (!mBiologicalDic.ContainsKey(id) && biolog.mGird > 0)
        {
            mBiologicalDic.Add(id, biolog);
            // The prefab is instantiated before the mPrefab key is checked.
            GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>("RandomRewardPrefab/RandomReward"));
            if (!mPrefab.ContainsKey(id))
            {
                mPrefab.Add(id, obj);

                // OnCreate receives the stored struct and this object's transform, so the box is
                // set up under this model.
                mPrefab[id].GetComponent<RandomReward>().OnCreate(mBiologicalDic[id], transform);
                if (isChangeMax)
                {
                    // Only spawns that pass isChangeMax draw down the persisted allowance;
                    // restored and recovered boxes do not.
                    changeMaxCount(biolog.tpye - 1);
                }
            }
            else
            {
                Log.Error.Invoke("重复生成奖励");
            }
        }
    }

    /// <summary>
    /// 删除随机宝箱
    /// </summary>
    /// <param name="biological">随机宝箱实体</param>
    private void RemoveBiologicalBase(int id, RandomStruct biological)
    {
        // Only the bookkeeping entries are removed; the GameObject itself is not destroyed here.
        if (mBiologicalDic.ContainsKey(id))
        {
            mBiologicalDic.Remove(id);
        }
        else
        {
            Log.Error.Invoke("字典中不包含你给出的key");
        }
        
        if (mPrefab.ContainsKey(id))
        {
            mPrefab.Remove(id);
        }
    }


    /// <summary>
    /// 计算建筑物排序层级
    /// </summary>
    /// <returns></returns>
    private float GetBuildingSorderLayer(int _gridId)
    {
        // Integer grid row from gridId / 10000, minus half for odd ids, used as the z coordinate.
        // Example: 30015 gives 3 - 0.5 = 2.5 and 30016 gives 3.
        return (_gridId / 10000 - _gridId % 2 * 0.5f);
    }

    void changeMaxCount(int index)
    {
        // Rereads the persisted value rather than trusting maxCount, then decrements and stores
        // it. Example: the first small box with nothing stored goes 120 to 119.
        maxCount[index] = PlayerPrefs.GetInt("smallRandomReward" + index, MaxSmall[index]);
        maxCount[index]--;
        PlayerPrefs.SetInt("smallRandomReward"+ index, maxCount[index]);
    }

    /// <summary>
    /// 清除所有对象
    /// </summary>
    void ClearAll()
    {
        // Visuals are torn down without animation, all three timers are detached, and all three
        // dictionaries, including the parked destroyCount entries, are emptied.
        foreach (var one in mPrefab)
        {
            if (one.Value != null)
            {
                one.Value.GetComponent<RandomReward>().DestroyWithoutAnimation();
            }
            
        }
        for (int i = 0; i < td.Length; i++)
        {
            TimeDelay.DetachTimeDelay(td[i]);
        }

        mBiologicalDic.Clear();
        mPrefab.Clear();

        destroyCount.Clear();
    }

    /// <summary>
    /// 恢复编辑模式删除的礼盒及关卡编辑器计时器
    /// </summary>
    void RecoverEditorDestoryCount()
    {
        // Rebuilds the boxes parked by RecordEditorDestoryCount. destroyCount maps the original
        // grid id to the box type.
        if (destroyCount != null && destroyCount.Keys.Count > 0)
        {
            foreach (int key in destroyCount.Keys)
            {
                // Small boxes get a fresh random position; big and medium boxes return to their
                // original grid and may then be moved by RecoverLogic.
                if(destroyCount[key] == 3)
                {
                    int id = GameData.GetRandomRewardPos(destroyCount[key]);
                    RandomStruct biolog = new RandomStruct(destroyCount[key], id);
                    AddBiologicalBase(id, biolog, false);
                }
                else
                {
                    RandomStruct biolog = new RandomStruct(destroyCount[key], key);
                    AddBiologicalBase(key, biolog, false);
                    RecoverLogic(biolog, key);

                }


            }
            // Clearing after the rebuild keeps a second enter event from creating the same boxes
            // again.
            destroyCount.Clear();
        }

        // Re-arms each type that still has allowance through the catch-up path, detaching the old
        // timer first so two timers never run for one type.
        for (int i = 0; i < coutTime.Length; i++)
        {
            if (maxCount[i] > 0)
            {
                TimeDelay.DetachTimeDelay(td[i]);
                TimeSpan ts = new TimeSpan(0, 0, coutTime[i] - GameData.mServerTimestamp);
                CreateRandomReward(i, ts);
            }
        }
    }

    /// <summary>
    /// Picks a candidate grid of the same type and terrain kind and may move an existing box there.
    /// Only the transform and curGridID change; the dictionary keys keep the original grid id.
    /// </summary>
    void RecoverLogic(RandomStruct info,int key)
    {
        int infoTerr = GameData.GetRandomRewardTerrType(info.mGird);
        int newId = GameData.GetRandomRewardPos(info.tpye,infoTerr);
        int newTerr = GameData.GetRandomRewardTerrType(newId);
        Vector3 pos = MapBase.GetGridPosById(newId);

        // A big box is moved only off a grid whose terrain attribute is false onto one where it is
        // true, and only when both terrain kinds are 1 or both are above 1.
        if (info.tpye == 1)
        {
            if (!GameData.GetTerrainAttribute(info.mGird))
            {
                if (GameData.GetTerrainAttribute(newId))
                {

                    if ((infoTerr == 1 && newTerr == 1) || (infoTerr > 1 && newTerr > 1))
                    {
                        if (mPrefab.ContainsKey(key))
                        {
                            mPrefab[key].transform.position = new Vector3(pos.x, pos.y, GetBuildingSorderLayer(newId));
                            mPrefab[key].GetComponent<RandomReward>().curGridID = newId;
                        }
                    }
                }
            }
        }
        else if (info.tpye == 2)
        {
            // A medium box is moved only to an unoccupied grid with terrain kind above 1, from a
            // grid whose attribute is false or whose terrain kind is 1.
            if (JudgeNotExistPrefab(newId))
            {
                if (!GameData.GetTerrainAttribute(info.mGird) || infoTerr == 1)
                {
                    if (newTerr > 1)
                    {
                        if (mPrefab.ContainsKey(key))
                        {
                            mPrefab[key].transform.position = new Vector3(pos.x, pos.y, GetBuildingSorderLayer(newId));
                            mPrefab[key].GetComponent<RandomReward>().curGridID = newId;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 检测目标位置是否已存在时间未到但已满足条件的随机宝箱
    /// </summary>
    /// <param name="gid"></param>
    /// <returns></returns>
    bool JudgeNotExistPrefab(int gid)
    {
        // Checks curGridID rather than dictionary keys, because RecoverLogic moves boxes without
        // rekeying them.
        foreach (GameObject one in mPrefab.Values)
        {
            if (one != null && one.GetComponent<RandomReward>().curGridID == gid)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 关卡编辑器模式记录已被小怪捡光的礼盒
    /// </summary>
    void RecordEditorDestoryCount()
    {
        // Parks every live box as grid id to type before clearing; a grid already parked keeps its
        // first recorded type.
        foreach (var one in mPrefab)
        {
            if (one.Value != null)
            {
                one.Value.GetComponent<RandomReward>().DestroyWithoutAnimation();
                
                if (!destroyCount.ContainsKey(one.Key))
                {
                    destroyCount.Add(one.Key, mBiologicalDic[one.Key].tpye);
                }
            }
        }
        // Timers are detached so no spawns happen while the edit map is open;
        // RecoverEditorDestoryCount re-arms them.
        for (int i = 0; i < td.Length; i++)
        {
            TimeDelay.DetachTimeDelay(td[i]);
        }

        // destroyCount is deliberately left intact here, unlike in ClearAll, so the boxes can be
        // rebuilt on return.
        mBiologicalDic.Clear();
        mPrefab.Clear();
    }


    private bool RecordReward()
    {
        // Parking is skipped while the CaptureUI is open.
        if (UIMgr.Instance.isOpenUI("CaptureUI"))        //判断是否捕捉
        {
            return false;
        }
        return true;
    }

    #region 对外接口

    /// <summary>
    ///判定目标位置是否已存在另一个宝箱 
    /// </summary>
    /// <param name="gridID"></param>
    /// <returns></returns>
    public bool JudgeCanMove(int curentMoveToGridID,int gridID)
    {
        // Decides whether the box keyed by gridID may move to curentMoveToGridID. Occupying a key
        // of another box blocks the move, and so does another box standing on or heading for the
        // target.
        bool flag = true;
        if (!mPrefab.ContainsKey(curentMoveToGridID))
        {
            foreach (var one in mPrefab)
            {
                if (one.Key!=gridID && (one.Value.GetComponent<RandomReward>().moveTargetID == curentMoveToGridID || one.Value.GetComponent<RandomReward>().curGridID == curentMoveToGridID))
                {
                    flag = false;
                }
            }
        }
        else
        {
            flag = false;
            // A box may always move onto its own key grid.
            if (curentMoveToGridID == gridID)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    ///判定该位置是否存在特殊宝箱 
    /// </summary>
    /// <param name="gridID"></param>
    /// <returns></returns>
    public bool isExitReward(int gridID)
    {
        // Reports a grid as occupied if a box is keyed there, or if any box currently stands on it
        // or is moving toward it.
        if (mBiologicalDic.ContainsKey(gridID))
        {
            return true;
        }
        bool flag = false;

        if (mPrefab.ContainsKey(gridID))
        {
            flag = true;
        }
        else
        {
            foreach (var one in mPrefab)
            {
                if (one.Key != gridID && (one.Value.GetComponent<RandomReward>().moveTargetID == gridID || one.Value.GetComponent<RandomReward>().curGridID == gridID))
                {
                    flag = true;
                }
            }
        }

        return flag;
    }

    /// <summary>
    /// 删除随机宝箱
    /// </summary>
    /// <param name="gridID">种植坐标id</param>
    public void DestroyRandomReward(int gridID, object rewardPosition = null)
    {
        // Unknown grids are ignored, so a repeated destroy call for the same grid has no effect.
        if (!mBiologicalDic.ContainsKey(gridID))
        {
            return;
        }
        RandomStruct biological = mBiologicalDic[gridID];

        // A position is passed only when the box is being collected; without it the box is removed
        // with no reward.
        if(rewardPosition != null)
        {
            randomchest chest = TableMgr.Instance.GetRandomRewardListById(biological.tpye);
            if(chest != null)
            {
                // rewardList holds id and amount pairs, and a random index is snapped to its pair.
                // Example: {A, 5, B, 10} with index 3 yields id B and amount 10, and index 2
                // yields the same pair.
                int index = UnityEngine.Random.Range(0, chest.rewardList.Length);
                int rewardsId = 0;
                int rewardNum = 0;
                if (index % 2 == 0)
                {
                    rewardsId = chest.rewardList[index];
                    rewardNum = chest.rewardList[index + 1];
                }
                else
                {
                    rewardsId = chest.rewardList[index - 1];
                    rewardNum = chest.rewardList[index];
                }
                Vector3 worldpos = (Vector3)rewardPosition;
                // Player-data rewards credit gold, diamond or experience according to these three
                // ids and notify the server; any other player-data id grants nothing.
                if (GameData.IsPlayerDataReward(rewardsId))
                {
                    if(rewardsId == 150016)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, rewardNum, worldpos);
                        NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY, (uint)rewardNum, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_REWARD);
                    }
                    else if(rewardsId == 150017)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, rewardNum, worldpos);

                        TDGAModel.GetDiamondStatistics(rewardNum,GetDiamondType.randomReward);
                        NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)rewardNum, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_REWARD);
                    }
                    else if(rewardsId == 150028)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, rewardNum, worldpos);

                        NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, (uint)rewardNum, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_REWARD);
                    }
                }
                else
                {
                    // Anything else goes to the warehouse with a fly animation starting at the box
                    // position, and the server is informed.
                    WarehouseModel.AddItemWithFlyAnimation (rewardsId, rewardNum, worldpos, default(Vector2));
                    NetMgr.SendActWarehouseData((uint)rewardsId, (uint)rewardNum, true, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
                }

                TownHallModel.AddAchievement(AchievementType.Nuanced, 1);
            }
        }

        bool flag = false;
        // A type at its cap had its timer chain stopped, so removing a box restarts that type's
        // countdown from now with a full period.
        if (!JudgeIsNotMaxCount(biological.tpye))
        {
            coutTime[biological.tpye-1] = GameData.mServerTimestamp + reapTime[biological.tpye - 1];
            TimeDelay.DetachTimeDelay(td[biological.tpye - 1]);
            td[biological.tpye - 1] = TimeDelay.Delay(reapTime[biological.tpye - 1], RandomRewardCallBack, biological.tpye - 1);
            // The flag tells RecordRandom to send the new due time for type 1 or 2.
            flag = true;
        }
        // Removal goes through PlayerDate.Instance.RandomResourcesInstance rather than directly
        // through this object.
        PlayerDate.Instance.RandomResourcesInstance.RemoveBiologicalBase(biological.mGird, biological);

        if (biological.tpye == 1)
        {
            // A removal is reported with isCreate false.
            RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biological.tpye, biological.mGird, false, flag, false);
        }
        else if (biological.tpye == 2)
        {
            RecordRandom((PRITANIA.RANDOM_REWARDS_TYPE)biological.tpye, biological.mGird, false, false, flag);
        }

        // 日常任务增加捡宝箱进度
        DailyTaskDataModel.ChangeTaskProgress(
            RALREREL.DAILY_TASK_TYPE.CLICK_RANDOM_REWARD, 1);
    }

    #endregion

    #region 实现监听
    void Start()
    {
        // Registration with BuildingManager lets this node receive the edit-map enter and leave
        // events handled in HandleEvent.
        BuildingManager.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[] { (int)EventEnum.EDIT_TOWN_ENTER_MAP, (int)EventEnum.EDIT_TOWN_LEAVE_MAP }, this);
    }
    void OnDestroy()
    {
        DetachEventListener(new ushort[] { (int)EventEnum.EDIT_TOWN_ENTER_MAP, (int)EventEnum.EDIT_TOWN_LEAVE_MAP }, this);
        // BuildingManager may already be gone during shutdown, hence the null check before
        // detaching.
        if (BuildingManager.Instance != null)
        {
            BuildingManager.Instance.DetachEventNode(this);
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case EventEnum.EDIT_TOWN_ENTER_MAP:
                if(GameData.curPlayerModel == PlayerModel.None)//仅限启动游戏及从编辑模式进入城镇时生效，避免进出好友领地时误用编辑模式的API
                {
                    RecoverEditorDestoryCount();
                }
                break;
            case EventEnum.EDIT_TOWN_LEAVE_MAP:
                if (RecordReward())
                {
                    RecordEditorDestoryCount();
                }
                break;
            default:
                break;
        }
        // Always returns false.
        return false;
    }

    public int EventProority { get { return 0; } }
    #endregion

    /// <summary>
    /// Refills all three allowances in memory and in PlayerPrefs and bumps the isSameDay counter;
    /// with nothing stored it goes from -1 to 0.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetInt("smallRandomReward" + i, MaxSmall[i]);
            maxCount[i] = MaxSmall[i];
            
        }
        maxCount[3] = PlayerPrefs.GetInt("isSameDay", -1);
        maxCount[3]++;
        PlayerPrefs.SetInt("isSameDay", maxCount[3]);
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    public void InitData(object param)
    {
        // Wipes any previous boxes and timers first, so InitData can be called again; the
        // unsubscribe before subscribing keeps the quit handler from being added twice.
        ClearAll();
        APFriendIsLandModel.Event_QuitFriendIsLand -= RecoverEditorDestoryCount;
        APFriendIsLandModel.Event_QuitFriendIsLand += RecoverEditorDestoryCount;

        Randomrewards_info info = (Randomrewards_info)param;
        for (int i = 0; i < 3; i++)
        {
            maxCount[i] = PlayerPrefs.GetInt("smallRandomReward" + i, MaxSmall[i]);
        }
        maxCount[3] = PlayerPrefs.GetInt("isSameDay", -1);

        // Without server data every type starts a full period from now. Each span is therefore
        // positive and only arms timers, and the initial big and medium due times are reported to
        // the server.
        if (info == null)
        {
            coutTime[0] = GameData.mServerTimestamp + reapTime[0];
            coutTime[1] = GameData.mServerTimestamp + reapTime[1];
            coutTime[2] = GameData.mServerTimestamp + reapTime[2];
            for (int i = 0; i < coutTime.Length; i++)
            {
                TimeSpan ts = new TimeSpan(0, 0, coutTime[i] - GameData.mServerTimestamp);
                CreateRandomReward(i, ts);
            }
            RecordRandom(PRITANIA.RANDOM_REWARDS_TYPE.RANDOM_REWARDS_BIG, 0, true, true, false);
            RecordRandom(PRITANIA.RANDOM_REWARDS_TYPE.RANDOM_REWARDS_MEDIUM, 1, true, false, true);
            return;
        }

        for (int i = 0; i < info.items_list.Count; i++)
        {
            // Only grid ids above 1 are restored.
            if (info.items_list[i].grid > 1)
            {
                RandomStruct biolog = new RandomStruct((int)info.items_list[i].type, (int)info.items_list[i].grid);
                AddBiologicalBase(biolog.mGird, biolog, false);
                RecoverLogic(biolog, biolog.mGird);
            }
        }

        coutTime[0] = (int)info.big_time;
        coutTime[1] = (int)info.medium_time;

        // A stored time of 10 or less is treated as unset, so that type starts a fresh period and
        // the server is told the new due time.
        if (coutTime[0] <= 10)
        {
            coutTime[0] = GameData.mServerTimestamp + reapTime[0];
            RecordRandom(PRITANIA.RANDOM_REWARDS_TYPE.RANDOM_REWARDS_BIG, 0, true, true, false);
        }

        if (coutTime[1] <= 10)
        {
            coutTime[1] = GameData.mServerTimestamp + reapTime[1];
            RecordRandom(PRITANIA.RANDOM_REWARDS_TYPE.RANDOM_REWARDS_MEDIUM, 1, true, false, true);
        }

        // The small type is never taken from the server and always restarts a full three-minute
        // period at load.
        coutTime[2] = GameData.mServerTimestamp + reapTime[2];

        // Types with no allowance left get no timer at all.
        for (int i = 0; i < coutTime.Length; i++)
        {
            if (maxCount[i] > 0)
            {
                TimeSpan ts = new TimeSpan(0, 0, coutTime[i] - GameData.mServerTimestamp);
                CreateRandomReward(i, ts);
            }
        }
    }

    /// <summary>
    /// 协议记录宝箱数据
    /// </summary>
    public void RecordRandom(PRITANIA.RANDOM_REWARDS_TYPE newType, int newGrID, bool isCreate = false, bool isHaveBigTime = false, bool ishaveMediumTime = false)
    {
        // Builds the ticket sent to the server; a negative grid id sends nothing.
        Client_request_act_randomrewards_ticket wd = new Client_request_act_randomrewards_ticket();

        wd.type = (RANDOM_REWARDS_TYPE)newType;
        if (newGrID >= 0)
        {
            wd.grid = Convert.ToUInt32(newGrID);
            // The big and medium due times are attached only when their flags are set, taken from
            // coutTime at the time of the call.
            if (isHaveBigTime)
            {
                wd.big_time = Convert.ToUInt64(coutTime[0]);
            }

            if (ishaveMediumTime)
            {
                wd.medium_time = Convert.ToUInt64(coutTime[1]);
            }
            // Creation is sent with message id 349 and every other report with 359.
            if (isCreate)
            {
                NetMgr.Instance.Send(349, wd, null);
               
            }
            else
            {
                NetMgr.Instance.Send(359, wd, null);
            }
        }
    }
}

/// <summary>
/// A box's type (1 to 3) and the grid id it was spawned on, which is also its key in both
/// dictionaries.
/// </summary>
public struct RandomStruct
{
    public int mGird;
    public int tpye;

    public RandomStruct(int _type, int _grId)
    {
        tpye = _type;
        mGird = _grId;
    }
}
