/*
 * Keeps each story NPC's progress (favour points, favour level, played story level, unlock and
 * pending-story flags) in a dictionary keyed by NPC id, where readers use only the first list
 * entry. The server acknowledgement handled in HandleEvent feeds InitNpcData, which rebuilds the
 * dictionary and the main-line index dramaIndex. HandleEvent then reacts to four attribute events:
 * unlock checks, opening or rewarding a story, favour gains and main-line progress. Each change is
 * sent back through recordDramaInfo. PlayerPrefs key "friendCurrentNpcId" and the field
 * friendCurrentNpcId together pick the NPC whose pending story is advertised through
 * PlayerFriendShow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RALREREL;
using PRITANIA;

/// <summary>
/// Payload handed to the drama panel: an NPC entry plus a drama type. Callers in this class pass 0
/// from the unlock and initial-load flows, the event's second parameter from the panel-opening
/// branch, and 1 after a favour story's rewards are granted.
/// </summary>
public struct NPCStructUI
{
    public NPCStruct npcInfo;
    public int dramaType;

    public NPCStructUI(NPCStruct _info, int _Type)
    {
        npcInfo = _info;
        dramaType = _Type;
    }
}

public class APDramaModel : EventNode, IMode, IEventListener
{
    /// <summary>
    /// Fixed set of six NPC ids. Favour handling takes the minimum level across them for the
    /// achievement, and progress handling scans them in this order for the first NPC with a pending
    /// story. Both loops index the dictionary directly, so all six ids must have been loaded.
    /// </summary>
    private int[] npcID = new int[] { 200100, 200200, 200300, 200400, 200500, 200600 };
    /// <summary>
    /// NPC whose next favour story is pending or being played. It is set from server data, from the
    /// favour-level-up path and from the progress scan, and it is mirrored into PlayerPrefs under
    /// "friendCurrentNpcId".
    /// </summary>
    public int friendCurrentNpcId;
    public Dictionary<int, List<NPCStruct>> mBiologicalDic = new Dictionary<int, List<NPCStruct>>();

    //主线剧情（无NPC剧情）
    public int dramaIndex = 10101;

    /// <summary>
    /// 初始化家园数据
    /// </summary>
    public void OnInitData(object obj)
    {
    }

    public void OnLogin()
    {
    }

    public void OnClear()
    {
    }

    public void OnSave()
    {
    }

    public bool IsLoginDatatOk
    {
        get { return false; }
    }

    /// <summary>
    /// Appends rather than replaces, and a null list under an existing key is replaced with an
    /// empty one first. Every reader uses index 0, so a second add for the same id is never read.
    /// InitNpcData clears the dictionary before adding, so each load starts with one entry per id.
    /// </summary>
    public void AddBiologicalBase(int id, NPCStruct biolog)
    {
        if (mBiologicalDic.ContainsKey(id))
        {
            if (null == mBiologicalDic[id])
            {
                mBiologicalDic[id] = new List<NPCStruct>();
            }
            mBiologicalDic[id].Add(biolog);
        }
        else
        {
            mBiologicalDic.Add(id, new List<NPCStruct>());
            mBiologicalDic[id].Add(biolog);
        }
    }

    /// <summary>
    /// Drops the whole list stored under id; the biological argument isn't consulted. A missing key
    /// is only logged, with no exception.
    /// </summary>
    public void RemoveBiologicalBase(int id, NPCStruct biological)
    {
        if (mBiologicalDic.ContainsKey(id))
        {
            mBiologicalDic.Remove(id);
        }
        else
        {
            Log.Error("字典中不包含你给出的key");
        }
    }

    /// <summary>
    /// Missing ids are logged and yield 0. Otherwise the favour points of the first entry are
    /// returned.
    /// </summary>
    public int GetNPCFavourCount(int id)
    {
        if (!mBiologicalDic.ContainsKey(id))
        {
            Log.Error("数据错误：剧情人物信息里不包含这个ID的信息");
            return 0; ;
        }
        return mBiologicalDic[id][0].npcFriendValue;
    }
    public int GetNPCLevel(int id)
    {
        if (!mBiologicalDic.ContainsKey(id))
        {
            Log.Error("数据错误：剧情人物信息里不包含这个ID的信息");
            return 0;
        }
        return mBiologicalDic[id][0].npcLevel;
    }
    /// <summary>
    /// Scans the dictionary's enumeration order and returns the first NPC id that is still flagged
    /// locked but whose required level the player has now reached, or -1 if none qualifies. It
    /// reads only and does not set isUnlock.
    /// </summary>
    public int unlockFun()
    {
        foreach (var k in mBiologicalDic)
        {
            if (!k.Value[0].isUnlock)
            {
                if (GamePlayerModel.UserData.Level >= (k.Value[0].mData.NpcLevel))
                {
                    return k.Key;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取剧情等级
    /// </summary>
    /// <param name="npcid"></param>
    /// <returns></returns>
    public int dramaLevelIndex(int npcid)
    {
        // No key check here, so the caller must pass an id that InitNpcData loaded; otherwise the
        // dictionary indexer throws KeyNotFoundException.
        return mBiologicalDic[npcid][0].npcDramaLevel;
    }

    public bool isHaveFriendDarma()
    {
        if (mBiologicalDic.ContainsKey(friendCurrentNpcId))
        {
            return mBiologicalDic[friendCurrentNpcId][0].isHaveFriend;
        }
        return false;
    }

    //发送显示现在要显示的npcID
    public void ShowCurrentNpcID()
    {
        // Advertises the current NPC only when it has a pending story and its id equals the one
        // saved in PlayerPrefs (default 0, so nothing is shown before one has been saved).
        if (mBiologicalDic.ContainsKey(friendCurrentNpcId))
        {
            if (mBiologicalDic[friendCurrentNpcId][0].isHaveFriend)
            {
                if (PlayerPrefs.GetInt("friendCurrentNpcId", 0) == mBiologicalDic[friendCurrentNpcId][0].npcID)
                {
                    friendCurrentNpcId = (mBiologicalDic[friendCurrentNpcId][0].npcID);
                    UIEventManger.Instance.SendEvent(UIEvent.PlayerFriendShow, mBiologicalDic[friendCurrentNpcId][0].npcID);
                }
            }
        }
    }

    //加入剧情时 牵扯到 GUI界面显示的加载 顺序问题 (继续保留事件监听编写剧情)
    private void Start()
    {
        // Joins the player data node and subscribes to the four attribute event ids handled below,
        // plus the server acknowledgement that carries the initial NPC data. OnDestroy removes
        // exactly these registrations.
        PlayerDate.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[] { Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_LINKING), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT_UNLOCK), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_CURRENT_PLOT) }, this);
        NetMgr.Instance.AttachEventListener((int)tt_msg_id.tt_msg_sr_get_plot_animation_request_ack, this);
    }

    private void OnDestroy()
    {
        DetachEventListener(new ushort[] { Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_LINKING), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT_UNLOCK), Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_CURRENT_PLOT) }, this);
        // PlayerDate.Instance is tested before use here, since it may already be gone during
        // teardown.
        if (PlayerDate.Instance)
        {
            PlayerDate.Instance.DetachEventNode(this);
        }
        NetMgr.Instance.DetachEventListener((int)tt_msg_id.tt_msg_sr_get_plot_animation_request_ack, this);
    }

    #region --------------------------------- IEventListener接口 ---------------------------------

    /// <summary>
    /// Every path in this handler returns false. param1 and param2 are boxed values whose meaning
    /// depends on the event id, as the casts in each case show.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            // Re-evaluates the NPC that owns the current main-line story. The NPC is unlocked when
            // the player's level reaches its table requirement. If it is unlocked, the player also
            // meets the story's own level and the story has a non-zero TriggerID, the
            // ATTRIBUTE_NPC_PLOT event is raised with (npc id, 0). A non-null second parameter
            // sends that to the panel-opening branch below with drama type 0.
            case (int)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT_UNLOCK:
                if (mBiologicalDic.Keys.Count > 0)
                {
                    //剧情解锁判断

                    StoryLine line = TableMgr.Instance.getStoryLineInfoByDramaID(dramaIndex);
                    int ids = line.CharacterID;
                    // The entry is read into a local, changed, and stored back at index 0 so the
                    // dictionary holds the new unlock flag.
                    NPCStruct t = mBiologicalDic[ids][0];
                    if (GamePlayerModel.UserData.Level >= (mBiologicalDic[ids][0].mData.NpcLevel))
                    {
                        t.isUnlock = true;
                        mBiologicalDic[ids][0] = t;
                    }
                    else
                    {
                        t.isUnlock = false;
                        mBiologicalDic[ids][0] = t;
                    }
                    if (mBiologicalDic[ids][0].isUnlock && GamePlayerModel.UserData.Level >= line.level)
                    {
                        //发送不同剧情解锁
                        if (line.TriggerID != 0)
                        {
                            SendEvent(Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT), ids, 0);
                        }
                    }
                }
                break;
            case (int)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT:     //触发剧情
                // A non-null param2 opens the drama panel for NPC param1 with drama type param2;
                // both must be boxed ints. Nothing opens while the rating panel is on top.
                // Otherwise an active NPC-island tutorial step is hidden, and the UI stack is
                // popped to the home page first.
                if (param2 != null)
                {
                    if (UIMgr.Instance.GetCurrentOpenedUIName() != UIDef.PanelRateUI)
                    {
                        if (TutorialModel.IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland))
                        {
                            TutorialModel.HideCurrentStep(TutorialSection.VisitNPCIsland);
                        }

                        UIMgr.Instance.PopToHomePage();
                        UIMgr.Instance.ShowUI(UIDef.PanelDramaUI, typeof(PanelDramaCtrl), new NPCStructUI(mBiologicalDic[(int)param1][0], (int)param2));
                    }

                }
                else
                {
                    // A null param2 plays the next favour story of friendCurrentNpcId. Both table
                    // rows are looked up at npcDramaLevel + 1 before the level is incremented, so
                    // they describe the story being played now. Example: drama level 2 reads rows
                    // for level 3.
                    StoryLine story = TableMgr.Instance.getStoryLineInfo(friendCurrentNpcId, mBiologicalDic[friendCurrentNpcId][0].npcDramaLevel + 1);
                    NpcFavorability favourUnlockItem = TableMgr.Instance.getNpcFavorabilityInfo(friendCurrentNpcId, mBiologicalDic[friendCurrentNpcId][0].npcDramaLevel + 1);

                    // Each non-zero exp, gold or diamond reward is applied locally and queued as
                    // an add request. All queued requests go out in a single
                    // SendActImportantDataList call.
                    List<Client_request_important_data_info> icdi = new List<Client_request_important_data_info>(3);
                    if (favourUnlockItem.exp != 0)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, favourUnlockItem.exp, Camera.main.transform.position);
                        Client_request_important_data_info t = new Client_request_important_data_info();
                        t.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP;
                        t.data_value = (uint)favourUnlockItem.exp;
                        t.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                        t.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_PLOT_REWARD;
                        icdi.Add(t);
                    }
                    if (favourUnlockItem.gold != 0)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, favourUnlockItem.gold, Camera.main.transform.position);
                        Client_request_important_data_info t = new Client_request_important_data_info();
                        t.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
                        t.data_value = (uint)favourUnlockItem.gold;
                        t.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                        t.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_PLOT_REWARD;
                        icdi.Add(t);
                    }
                    if (favourUnlockItem.diamond != 0)
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, favourUnlockItem.diamond, Camera.main.transform.position);
                        Client_request_important_data_info t = new Client_request_important_data_info();
                        t.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND;
                        t.data_value = (uint)favourUnlockItem.diamond;
                        t.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                        t.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_PLOT_REWARD;
                        icdi.Add(t);
                        TDGAModel.GetDiamondStatistics(favourUnlockItem.diamond, GetDiamondType.friendShipSend);
                    }

                    NetMgr.SendActImportantDataList(icdi);

                    //发送奖励物品到仓库
                    if (favourUnlockItem.rewardItem.Length > 0 && favourUnlockItem.rewardItem[0] != 0)
                    {
                        WarehouseModel.AddItemWithFlyAnimation(favourUnlockItem.rewardItem[0], favourUnlockItem.rewardItem[1], Camera.main.transform.position, new Vector2());
                        NetMgr.SendActWarehouseData((uint)favourUnlockItem.rewardItem[0], (uint)favourUnlockItem.rewardItem[1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
                    }

                    // A story stays pending only while the played story level is below the favour
                    // level. Example: favour level 3 and drama level 2 → drama level becomes 3,
                    // equal, so isHaveFriend becomes false.
                    NPCStruct current = mBiologicalDic[friendCurrentNpcId][0];
                    current.npcDramaLevel++;

                    if (current.npcDramaLevel == current.npcLevel)
                    {
                        current.isHaveFriend = false;
                    }
                    else if (current.npcDramaLevel > current.npcLevel)
                    {
                        current.isHaveFriend = false;
                    }
                    else if (current.npcDramaLevel < current.npcLevel)
                    {
                        current.isHaveFriend = true;
                    }
                    mBiologicalDic[friendCurrentNpcId][0] = current;
                    // The panel is opened for the story's character with drama type 1. The updated
                    // entry is then sent to the server.
                    UIMgr.Instance.ShowUI(UIDef.PanelDramaUI, typeof(PanelDramaCtrl), new NPCStructUI(mBiologicalDic[story.CharacterID][0], 1));

                    recordDramaInfo(mBiologicalDic[friendCurrentNpcId][0]);
                }
                break;
            case (int)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_LINKING:    //好友度
                {

                    // param1 is the NPC id and param2 the favour points to add. Points carry over
                    // past each threshold, and at most two levels can be gained per event.
                    // Example: 80 + 50 = 130 with a threshold of 100 gives one level and 30 left.
                    // If the next threshold is 150, no second level is gained.
                    int npcid = (int)param1; int addFriendvalue = (int)param2;
                    NPCStruct t = mBiologicalDic[npcid][0];
                    t.npcFriendValue = mBiologicalDic[npcid][0].npcFriendValue + addFriendvalue;
                    NpcFavorability npcInfo = TableMgr.Instance.getNpcFavorabilityInfo(npcid, t.npcLevel + 1);
                    // A null row means no next level exists in the table, so the points just
                    // accumulate.
                    if (null != npcInfo && t.npcFriendValue >= npcInfo.nextleveValue)
                    {
                        t.npcLevel++;
                        t.npcFriendValue = t.npcFriendValue - npcInfo.nextleveValue;
                        if (!t.isHaveFriend)
                        {
                            t.isHaveFriend = true;
                        }
                        // The current NPC is taken from the table row's npcId and saved to
                        // PlayerPrefs, so InitNpcData can restore it on the next load.
                        PlayerPrefs.SetInt("friendCurrentNpcId", npcInfo.npcId);
                        friendCurrentNpcId = npcInfo.npcId;

                        // The second level-up check only runs while the level is below 10.
                        if (t.npcLevel < 10)
                        {
                            npcInfo = TableMgr.Instance.getNpcFavorabilityInfo(npcid, t.npcLevel + 1);
                            if (t.npcFriendValue >= npcInfo.nextleveValue)
                            {
                                t.npcLevel++;
                                t.npcFriendValue = t.npcFriendValue - npcInfo.nextleveValue;
                            }
                        }
                        if (t.isHaveFriend)
                        {
                            UIEventManger.Instance.SendEvent(UIEvent.PlayerFriendShow, npcInfo.npcId);
                        }

                        // 处理NPC领养度成就
                        int minnpcLevel = mBiologicalDic[npcID[0]][0].npcLevel;
                        for (int i = 0; i < npcID.Length; i++)
                        {
                            if (mBiologicalDic[npcID[i]][0].npcLevel < minnpcLevel)
                            {
                                minnpcLevel = mBiologicalDic[npcID[i]][0].npcLevel;
                            }
                        }
                        TownHallModel.ChangeNoDecreaseAchievement(AchievementType.Beefingup, minnpcLevel);
                    }
                    // Written back even without a level-up, because the favour points changed. The
                    // full entry is then sent to the server.
                    mBiologicalDic[(int)param1][0] = t;
                    recordDramaInfo(mBiologicalDic[(int)param1][0]);
                }
                break;
            case (int)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_CURRENT_PLOT:   //当前剧情进度
                {
                    // With no flag, param1 is the new main-line story index itself. A true flag
                    // makes param1 a story order id whose TriggerID becomes the index. A false
                    // flag leaves the index alone and only looks for an NPC story to advertise.
                    if (null == param2)
                    {
                        dramaIndex = (int)param1;
                        recordDramaInfo(dramaIndex);
                        return false;
                    }
                    if (((bool)param2))
                    {
                        StoryOrder order = TableMgr.Instance.getStoryOrderInfoByOrderID((int)param1);
                        dramaIndex = order.TriggerID;
                        recordDramaInfo(dramaIndex);
                    }
                    else if (!((bool)param2))
                    {
                        // The current NPC wins if it still has a pending story. Otherwise the
                        // first of the six fixed ids with one becomes current, is saved to
                        // PlayerPrefs and is advertised. If none has a pending story, nothing is
                        // sent.
                        if (mBiologicalDic[friendCurrentNpcId][0].npcDramaLevel < mBiologicalDic[friendCurrentNpcId][0].npcLevel)
                        {
                            UIEventManger.Instance.SendEvent(UIEvent.PlayerFriendShow, friendCurrentNpcId);
                            return false;
                        }
                        //好友度没有提升 全部npc 判断是否有npc好友可以增加好友度 哪一个解锁 且有剧情就显示哪个
                        for (int i = 0; i < npcID.Length; i++)
                        {
                            if (mBiologicalDic[npcID[i]][0].isHaveFriend)
                            {
                                PlayerPrefs.SetInt("friendCurrentNpcId", npcID[i]);
                                friendCurrentNpcId = npcID[i];
                                UIEventManger.Instance.SendEvent(UIEvent.PlayerFriendShow, npcID[i]);
                                return false;
                            }
                        }
                    }

                }
                break;
            case (int)tt_msg_id.tt_msg_sr_get_plot_animation_request_ack:
                {
                    // The acknowledgement's payload arrives in param2. A null payload is ignored,
                    // and the existing dictionary is kept.
                    if (null == param2)
                    {
                        return false;
                    }
                    InitNpcData(param2);
                }
                break;
        }
        return false;
    }
    #endregion

    public int EventProority
    {
        get { return 0; }
    }

    /// <summary>
    /// 进入游戏时 从服务器获取弟卡耳数据
    /// </summary>
    /// <param name="param"></param>
    public void InitNpcData(object param)
    {
        // Rebuilds from scratch, so entries from a previous load never survive. The payload must
        // be a Plot_animation_items_info or the cast throws.
        mBiologicalDic.Clear();
        //id 本地ID npc_id npc_plot index
        Plot_animation_items_info mData = (Plot_animation_items_info)param;

        //如果是 剧情索引为0 则把mainline中的剧情ID 赋值给他
        if (mData.max_plot == 0)
        {
            dramaIndex = 10101;
        }
        else
        {
            dramaIndex = (int)(mData.max_plot);
        }
        for (int i = 0; i < mData.plot_animation_list.Count; i++)
        {
            NPCStruct npc = new NPCStruct();
            npc.npcID = (int)mData.plot_animation_list[i].npc_id;
            npc.npcFriendValue = (int)mData.plot_animation_list[i].npc_linking;
            npc.npcLevel = (int)mData.plot_animation_list[i].npc_level;
            npc.npcDramaLevel = (int)mData.plot_animation_list[i].npc_index;
            npc.mData = TableMgr.Instance.getNpcInfoById(npc.npcID);
            // Unlock and pending-story flags are not stored on the server. They are recomputed
            // here from the player's level and from drama level < favour level.
            if (GamePlayerModel.UserData.Level >= (npc.mData.NpcLevel))
            {
                npc.isUnlock = true;
            }
            else
            {
                npc.isUnlock = false;
            }
            if (npc.npcDramaLevel < npc.npcLevel)
            {
                npc.isHaveFriend = true;
            }
            else
            {
                npc.isHaveFriend = false;
            }
            AddBiologicalBase(npc.npcID, npc);       //向入Bc ID 管理剧情等级
            if (npc.isHaveFriend)
            {
                // Only the NPC whose id was saved in PlayerPrefs is restored as current and
                // advertised. Other NPCs with pending stories wait for the progress event's scan.
                if (PlayerPrefs.GetInt("friendCurrentNpcId", 0) == npc.npcID)
                {
                    friendCurrentNpcId = npc.npcID;
                    UIEventManger.Instance.SendEvent(UIEvent.PlayerFriendShow, npc.npcID);
                }

            }
        }


        //这个地方获取到数据判断是否为新账号
        if (PrimaryOrderModel.TaskDataDict.ContainsKey(0) && PrimaryOrderModel.TaskDataDict[0].TaskID == 0)
        {
            StoryLine story = TableMgr.Instance.getStoryLineInfoByDramaID(dramaIndex);

            // This local shadows the npcID field array for the rest of the block.
            int npcID = story.CharacterID;
            if (mBiologicalDic[npcID][0].isUnlock && GamePlayerModel.UserData.Level >= story.level)
            {
                if (story.TriggerID == 0)
                {
                    dramaIndex = TableMgr.Instance.getStoryOrderInfoByOrderID(story.TriggerOrder).TriggerID;
                    SendEvent(Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT), npcID, 0);
                }
                else
                {
                    //发送剧情监听加载机器熊界面
                    SendEvent(Convert.ToUInt16(ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT_UNLOCK));
                }
            }
        }
    }

    /// <summary>
    /// Sends one NPC's full progress record. Convert.ToUInt32 throws OverflowException on negative
    /// values, so all four fields must be non-negative.
    /// </summary>
    public void recordDramaInfo(NPCStruct newInfo)
    {
        Client_request_act_plot_animation_ticket newData = new Client_request_act_plot_animation_ticket();
        newData.npc_id = System.Convert.ToUInt32(newInfo.npcID);
        newData.npc_plot = System.Convert.ToUInt32(newInfo.npcDramaLevel);
        newData.npc_linkvalue = System.Convert.ToUInt32(newInfo.npcFriendValue);
        newData.npc_level = System.Convert.ToUInt32(newInfo.npcLevel);
        NetMgr.Instance.Send((int)ENUM_COMMAND_ID.COMMAND_CLIENT_REQUEST_PLOT_ANIMATION_ACT, newData, null);
    }

    /// <summary>
    /// Uses the same command as the per-NPC overload but fills only max_plot, the main-line index.
    /// </summary>
    public void recordDramaInfo(int mainLine)
    {
        Client_request_act_plot_animation_ticket newData = new Client_request_act_plot_animation_ticket();
        newData.max_plot = System.Convert.ToUInt32(mainLine);
        NetMgr.Instance.Send((int)ENUM_COMMAND_ID.COMMAND_CLIENT_REQUEST_PLOT_ANIMATION_ACT, newData, null);
    }


}
