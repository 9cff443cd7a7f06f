/*
 * Caches the player's friend data from the server: a self-first friend list, a help list,
 * recommendations, per-user daily help counts and like flags. OnInitData requests the list, and
 * its success callback passes the payload to RefreshData, which clears and rebuilds every
 * collection and then raises the red-point action. The lists are dictionaries keyed by dense
 * indices 0..n-1, which GetFriendInfo and AddOneFriend rely on and DeleteOneFriend restores. A
 * separate timer and flag throttle manual refreshes of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PRITANIA;

public class APFriendModel : EventNode
{
    /// <summary>
    /// Invoked at the end of each RefreshData so the main UI can update its friend indicator.
    /// </summary>
    public Action Event_RefreshMainUIFriendRedPoint;

    public Dictionary<int, FriendStruct> MyFriends
    {
        get { return myFriends; }
    }

    public readonly int RESTRICT_REQUEST_FRIEND_DATA_TIME = 60;   /* 请求好友列表的最低时间间隔 */
    private Dictionary<int, FriendStruct> myFriends = new Dictionary<int, FriendStruct>();
    public Dictionary<int, int> myHelpCountInfo = new Dictionary<int, int>();
    /// <summary>
    /// Active refresh cooldown timer, or null when none is running. Its callback clears it.
    /// </summary>
    public TimeDelayData timeData;

    public readonly int EVERYDAY_MAX_HELP_COUNT = 10;    //每日帮助好友所递增加的次数
    public readonly int REFRESH_LIST_TIME = 5;           //好友列表点击刷新列表的时间
    public readonly int NPC_COUNT = 1;
    public readonly int DEFAULT_MAX_COUNT = 50;

    /// <summary>
    /// Friend capacity from the server. RefreshData replaces 0 with DEFAULT_MAX_COUNT (50).
    /// </summary>
    public int maxFriendCount = 0;

    //增加三个字段
    public bool isFacebookLogin = false;
    public bool isChangeFriend = false;
    public bool isRefreshing = false;
    /// <summary>
    /// key:userID
    /// 点赞列表
    /// </summary>
    public Dictionary<int, bool> clickLikeInfo = new Dictionary<int, bool>();

    private Dictionary<int, FriendStruct> helpFriends = new Dictionary<int, FriendStruct>();
    private Dictionary<int, FriendStruct> recommendFriends = new Dictionary<int, FriendStruct>();

    /// <summary>
    /// A non-empty saved Facebook id marks the session as a Facebook login.
    /// </summary>
    public void OnInitData(object obj)
    {
        isFacebookLogin = PlayerProfile.LoadFaceBookID() != string.Empty;
        NetMgr.Client_Request_FriendList(RequestFriendListFinish);
    }

    public void RequestFriendListFinish(int msgID, object data, bool isSucceed)
    {
        // A failed request does nothing here. On success the ranking data is initialised before
        // the payload's status is checked, and the cached lists are only rebuilt when the status
        // reports success.
        if (isSucceed)
        {
            //发送获好友排行榜
            RankingModel.InitData(RankType.Ranking_everydaymission_score_icon, "GlobalButton");
            Friends_module_info fmi = (Friends_module_info)data;
            if (fmi.status == FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
            {
                RefreshData(fmi);
                WelvaroDebug.Log("FriendModel", "初始化好友列表数据完成", WelvaroDebug.SymbolType.Tag_Zzz);
            }
            else
            {
                Log.Error("出错啦" + fmi.status);
            }
        }
    }

    /// <summary>
    /// 返回 好友列表的人数 必须注意 列表类型
    /// </summary>
    /// <param name="type">0：给我帮助、1:可请求帮助的、2:推荐好友的</param>
    /// <returns></returns>
    public int ReturnFriendListCount(int type)
    {
        // Type 0 counts myFriends including the player's own entry at key 0. Types 1 and 2 count
        // the help and recommendation lists, and any other type gives 0.
        switch (type)
        {
            case 0:
                if (myFriends != null)
                {
                    return myFriends.Keys.Count;
                }
                break;
            case 1:
                if (helpFriends != null)
                {
                    return helpFriends.Keys.Count;
                }
                break;
            case 2:
                if (recommendFriends != null)
                {
                    return recommendFriends.Keys.Count;
                }
                break;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// 返回 具体某列好友的信息
    /// </summary>
    /// <param name="index">索引</param>
    /// <param name="type">0：给我帮助、1:可请求帮助的、2:推荐好友的</param>
    /// <returns></returns>
    public FriendStruct GetFriendInfo(int index, int type)
    {
        // index is a dictionary key, not a position, which works because keys are kept dense. An
        // unknown type falls back to myFriends, and a missing key throws KeyNotFoundException.
        switch (type)
        {
            case 0:
                return myFriends[index];
            case 1:
                return helpFriends[index];
            case 2:
                return recommendFriends[index];
        }
        return myFriends[index];
    }

    /// <summary>
    /// 判断该玩家是否已经是我的好友
    /// </summary>
    /// <param name="enterID"></param>
    public bool JudgeIsMyFriend(int enterID)
    {
        //判断是否已经含有该玩家的信息
        foreach (var item in myFriends)
        {
            if (item.Value.onlyID == enterID)
            {
                return true;
            }
        }
        return false;
    }

    public void AddOneFriend(FriendStruct _newInfo)
    {
        // Duplicates by user id are ignored. The new key equals the current count, which is only
        // free while keys stay dense 0..n-1.
        if (!JudgeIsMyFriend(_newInfo.onlyID))
        {
            int addIndex = myFriends.Keys.Count;
            myFriends.Add(addIndex, _newInfo);
            if (PanelFriendUICtrl.Instance != null)
            {
                PanelFriendUICtrl.Instance.RefreshContent(myFriends.Keys.Count);
            }
        }
    }

    public void DeleteOneFriend(FriendStruct _newInfo)
    {
        if (JudgeIsMyFriend(_newInfo.onlyID))
        {
            Dictionary<int, FriendStruct>.Enumerator _enumerator = myFriends.GetEnumerator();
            int deleteIndex = 0;
            // The loop runs to the end, so the last matching key is used.
            while (_enumerator.MoveNext())
            {
                if (_enumerator.Current.Value.onlyID == _newInfo.onlyID)
                {
                    deleteIndex = _enumerator.Current.Key;
                }
            }
            myFriends.Remove(deleteIndex);

            // Renumbers the remaining entries 0,1,2… into a new dictionary so the keys stay dense.
            // Example: keys 0,1,2,3 with 2 removed become 0,1,2.
            Dictionary<int, FriendStruct> _newDic = new Dictionary<int, FriendStruct>();
            Dictionary<int, FriendStruct>.Enumerator _enumerator2 = myFriends.GetEnumerator();
            int addIndex = 0;
            while (_enumerator2.MoveNext())
            {
                _newDic.Add(addIndex, _enumerator2.Current.Value);
                addIndex++;
            }
            myFriends = _newDic;
            if (PanelFriendUICtrl.Instance != null)
            {
                PanelFriendUICtrl.Instance.RefreshContent(myFriends.Keys.Count);
            }
        }
    }

    public bool friendIsFull()
    {
        // Returns true while the list, self entry included, has at most maxFriendCount + NPC_COUNT
        // entries. Example: a capacity of 50 gives true up to 51 entries.
        if (myFriends != null && myFriends.Keys.Count <= maxFriendCount + NPC_COUNT)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stored count for a known user. An unknown user is registered with 0 through
    /// AddNewHelp and 0 is returned.
    /// </summary>
    public int ReturnTodayIsHaveHelpCountByUserId(int userID)
    {
        if (myHelpCountInfo != null)
        {
            if (myHelpCountInfo.Keys.Count > 0)
            {
                if (myHelpCountInfo.ContainsKey(userID))
                {
                    return myHelpCountInfo[userID];
                }
                else
                {
                    AddNewHelp(userID);
                    return 0;
                }
            }
            else
            {
                AddNewHelp(userID);
                return 0;
            }
        }
        else
        {
            AddNewHelp(userID);
            return 0;
        }
    }

    /// <summary>
    /// True when the user has no record or has fewer than EVERYDAY_MAX_HELP_COUNT (10) recorded.
    /// Example: 9 → true, 10 → false. Unlike the method above, it never adds a record.
    /// </summary>
    public bool ReturnTodayIsHaveHelpCount(int userID)
    {
        if (myHelpCountInfo != null)
        {
            if (myHelpCountInfo.Keys.Count > 0)
            {
                if (myHelpCountInfo.ContainsKey(userID))
                {
                    if (myHelpCountInfo[userID] < EVERYDAY_MAX_HELP_COUNT)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    public void AddNewHelp(int userID)
    {
        // The first call for a user stores 0, not 1, and only later calls increment. Example:
        // unknown user → 0, next call → 1.
        if (!myHelpCountInfo.ContainsKey(userID))
        {
            myHelpCountInfo.Add(userID, 0);
        }
        else
        {
            int counter = myHelpCountInfo[userID];
            counter++;
            myHelpCountInfo[userID] = counter;
        }
    }

    //关闭界面后还是需要计时！！
    public void ChangeRefreshState()
    {
        // While a cooldown runs, further calls are ignored, so the remaining time isn't reset.
        if (isRefreshing)
        {
            return;
        }
        isRefreshing = true;
        if (timeData != null)
        {
            TimeDelay.DetachTimeDelay(timeData);
            timeData = null;
        }

        // One-shot timer of REFRESH_LIST_TIME; when it fires, DelayCallback re-enables refreshing.
        timeData = new TimeDelayData(REFRESH_LIST_TIME, DelayCallback, null, false);

        TimeDelay.AttachTimeDelay(timeData);
        // Removing before adding keeps at most one subscription of this handler, however often
        // refreshes are started.
        APCallBack.Event_RefreshFriendListSuccess -= ShowRrfreshFriendListSuccessUI;
        APCallBack.Event_RefreshFriendListSuccess += ShowRrfreshFriendListSuccessUI;
    }

    public void DelayCallback(object obj)
    {
        timeData = null;
        isRefreshing = false;
    }

    public int GetRemainTime()
    {
        if (timeData != null)
        {
            // Remaining time is truncated to whole units.
            return (int)timeData.GetRemainingTime();
        }
        return 0;
    }
    /// <summary>
    /// 刷新好友列表成功
    /// </summary>
    public void ShowRrfreshFriendListSuccessUI()
    {
        UIMgr.Instance.ShowUI(UIDef.InformUI, typeof(InformUICtrl), new int[] { 650, 677, 1 });
    }

    public void ChangeLikeState(int id, bool state)
    {
        // An existing entry takes the given state, but a new id is always stored as true whatever
        // state was passed.
        if (clickLikeInfo.ContainsKey(id))
        {
            clickLikeInfo[id] = state;
        }
        else
        {
            clickLikeInfo.Add(id, true);
        }
    }

    public bool ReturnLikeState(int id)
    {
        // Reports only whether the id has an entry; the stored bool isn't read.
        return clickLikeInfo.ContainsKey(id);
    }

    public void ChangeSelfStruct(int iconIndex)
    {
        // Key 0 holds the player's own entry, written by RefreshData. Icon index 0 also copies the
        // player's head URL into it, and the modified copy is stored back.
        if (myFriends.Keys.Count > 0)
        {
            FriendStruct _iconInfo = myFriends[0];
            //添加是否是FB头像
            if (iconIndex == 0)
            {
                _iconInfo.heaeUrl = GamePlayerModel.UserData.HeadUrl;
            }
            _iconInfo.iconIndex = iconIndex;
            myFriends[0] = _iconInfo;
        }
    }

    /// <summary>
    /// 这个才是重点的数据获取和刷新数据
    /// </summary>
    /// <param name="fmi"></param>
    public void RefreshData(Friends_module_info fmi)
    {
        //今日次数
        myHelpCountInfo.Clear();
        // Server counts overwrite all local ones. A repeated user_id in the payload would make Add
        // throw ArgumentException.
        if (fmi.count_info != null && fmi.count_info.Count > 0)
        {
            for (int i = 0; i < fmi.count_info.Count; i++)
            {
                myHelpCountInfo.Add((int)fmi.count_info[i].user_id, (int)fmi.count_info[i].count);
            }
        }

        //我对好友的点赞状态
        clickLikeInfo.Clear();
        if (fmi.thumbs_up_list != null && fmi.thumbs_up_list.Count > 0)
        {
            for (int i = 0; i < fmi.thumbs_up_list.Count; i++)
            {
                clickLikeInfo.Add((int)fmi.thumbs_up_list[i], true);
            }
        }

        maxFriendCount = (int)fmi.friend_count;
        if (maxFriendCount == 0)
        {
            maxFriendCount = DEFAULT_MAX_COUNT;
        }



        // All three lists are cleared before InitFriendList, which uses Add and would throw on
        // keys left over from a previous refresh.
        myFriends.Clear();
        helpFriends.Clear();
        recommendFriends.Clear();
        //推荐列表第一行
        InitFriendList(fmi.recommend_list, recommendFriends);

        // The player's own entry is built from local player data and always takes key 0. Server
        // friends are then added starting at key 1.
        FriendStruct _selfFriendInfo = new FriendStruct();

        _selfFriendInfo.heaeUrl = GamePlayerModel.UserData.HeadUrl;
        _selfFriendInfo.iconIndex = GamePlayerModel.UserData.Icon;
        _selfFriendInfo.onlyID = (int)PlayerDate.USER_ID;
        _selfFriendInfo.level = GamePlayerModel.UserData.Level;
        _selfFriendInfo.nameFriend = GamePlayerModel.UserData.Name;
        _selfFriendInfo.properity = GamePlayerModel.UserData.Prosperity;
        _selfFriendInfo.task_score = GamePlayerModel.UserData.DailyTaskTotalScore;
        _selfFriendInfo.thumbs_up = GamePlayerModel.UserData.AppCount;
        _selfFriendInfo.needHelpState = 0;
        _selfFriendInfo.tradeState = 0;
        _selfFriendInfo.liked = clickLikeInfo.ContainsKey(_selfFriendInfo.onlyID) == true ? true : false;
        myFriends.Add(0, _selfFriendInfo);

        int _addLenth = 1;

        //自己的身份
        InitFriendList(fmi.friends_module_items_list, myFriends, _addLenth);
        //// 帮助列表
        InitFriendList(fmi.friends_module_items_last_list, helpFriends);

        if (Event_RefreshMainUIFriendRedPoint != null)
        {
            Event_RefreshMainUIFriendRedPoint();
        }
    }

    /// <summary>
    /// Keys are the list position plus addLenth, giving dense keys from addLenth upward. icon_link
    /// must be numeric or int.Parse throws FormatException. The Facebook id is stored as the head
    /// URL field.
    /// </summary>
    public void InitFriendList(List<Friends_module_items_info> friendList, Dictionary<int, FriendStruct> friendDic, int addLenth = 0)
    {
        for (int i = 0; i < friendList.Count; i++)
        {
            FriendStruct _friendInfo = new FriendStruct();
            _friendInfo.heaeUrl = friendList[i].facebook_id;
            _friendInfo.iconIndex = int.Parse(friendList[i].icon_link);
            _friendInfo.onlyID = (int)friendList[i].user_id;
            _friendInfo.level = (int)friendList[i].level;
             _friendInfo.nameFriend = ComUtil.ParseUnicodeString(friendList[i].name);
            _friendInfo.needHelpState = (int)friendList[i].help_state;
            _friendInfo.tradeState = (int)friendList[i].trans_state;
            _friendInfo.properity = (int)friendList[i].flourish;
            _friendInfo.liked = clickLikeInfo.ContainsKey(_friendInfo.onlyID) == true ? true : false;
            _friendInfo.task_score = (int)friendList[i].task_score;
            _friendInfo.thumbs_up = (int)friendList[i].thumbs_up;
            friendDic.Add(i + addLenth, _friendInfo);
        }
    }
}
