/*
 * Builds leaderboard rows. RankingModel requests all leaderboards from the server and, on success,
 * turns each of the three boards (daily-mission score, likes, prosperity) into a RankingData
 * through RankingData.InitData. Each RankingData holds the player's global position with a small
 * window of neighbours, plus a friends ranking computed locally from the friend list, all stored
 * as RankingItemData entries keyed from 1. RankingItem renders one entry by choosing medal
 * sprites, abbreviated rank text and row backgrounds, and it fades rows in or out.
 * Event_RerefshRanking tells listeners when fresh boards have been stored in the static fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class RankingItem : MonoBehaviour
{
    /// <summary>
    /// Sprite names in the ranking atlas for the first, second and third place medals.
    /// </summary>
    public const string Ranking_One = "Ranking_first_icon";
    public const string Ranking_Two = "Ranking_second_icon";
    public const string Ranking_Three = "Ranking_third_icon";

    /// <summary>
    /// These names match the RankType member names, which is why the Data setter can look up the
    /// type icon with RankingType.ToString().
    /// </summary>
    public const string Ranking_Type_everydayMission = "Ranking_everydaymission_score_icon";
    public const string Ranking_Type_Like = "Ranking_like_icon";
    public const string Ranking_Type_Prosperty = "Ranking_prosperty_icon";

    /// <summary>
    /// Row backgrounds: one for the player's own row, and two that alternate by rank parity for
    /// everyone else.
    /// </summary>
    public const string Ranking_Myinfo_Frame = "Ranking_myinfo_frame";
    public const string Ranking_info_frame_0 = "Ranking_info_frame_0";
    public const string Ranking_info_frame_1 = "Ranking_info_frame_1";


    public System.Action<RankingItem> Event_ItemClick;
    public Image backGroundImage;
    public Image rankingNumber;
    public Text rankingNumberText;
    public Image headImage;
    public Text playerName;
    public Image rankingTypeImage;
    public Text rankingTypeNumberText;
    public Button itemButton;

    /// <summary>
    /// Assigned from this object's RectTransform on the first PlayGetInAnimation call, while the
    /// fade lists are still empty.
    /// </summary>
    public RectTransform cacheTrans;

    RankingItemData data;
    public RankingItemData Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
            // The head image is loaded by icon index and URL, with the name picture_default passed
            // along.
            IconLoadCache.LoadHeadImage(data.IconIndex,data.Url, headImage, "picture_default");

            playerName.text = data.Name;
            rankingTypeNumberText.text = data.RankingCount;
            rankingTypeImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(data.RankingType.ToString());


            // Both rank widgets start hidden and each case below turns on exactly one, so a reused
            // row never shows a stale medal next to a number.
            rankingNumber.gameObject.SetActive(false);
            rankingNumberText.gameObject.SetActive(false);
            switch (data.RankingNumber)
            {
                case 1:
                    rankingNumber.gameObject.SetActive(true);
                    rankingNumber.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_One);
                    break;
                case 2:
                    rankingNumber.gameObject.SetActive(true);
                    rankingNumber.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_Two);
                    break;
                case 3:
                    rankingNumber.gameObject.SetActive(true);
                    rankingNumber.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_Three);
                    break;
                // A rank of -1 marks an unranked entry, meaning its score is at or below the board
                // threshold set in RankingData, and it shows two dashes.
                case -1:
                    rankingNumberText.gameObject.SetActive(true);
                    rankingNumberText.text = "--";
                    break;
                default:
                    rankingNumberText.gameObject.SetActive(true);
                    // Ranks from 4 up are abbreviated. 999 shows as is; 2500 gives 2500 / 1000 = 2
                    // by integer division and shows 2K+; everything from 10000 to 999999 shows
                    // 10K+; a million or more shows 1M+.
                    if (data.RankingNumber < 1000)
                    {
                        rankingNumberText.text = data.RankingNumber.ToString();
                    }
                    else if (data.RankingNumber > 999 && data.RankingNumber < 10000)
                    {
                        rankingNumberText.text = data.RankingNumber / 1000 + "K+";
                    }
                    else if (data.RankingNumber > 999 && data.RankingNumber < 1000000)
                    {
                        rankingNumberText.text = "10K+";
                    }
                    else
                    {
                        rankingNumberText.text = "1M+";
                    }
                    break;
            }
            string bgSpriteString = string.Empty;
            // The player's own row takes priority over parity. Other rows use frame_0 for even
            // ranks and frame_1 for odd ranks, so rank 4 and rank 5 alternate.
            if (data.ID == GamePlayerModel.UserData.Id)
            {
                bgSpriteString = Ranking_Myinfo_Frame;
            }
            else if (data.RankingNumber % 2 == 0)
            {
                bgSpriteString = Ranking_info_frame_0;
            }
            else
            {
                bgSpriteString = Ranking_info_frame_1;
            }
            // The background image is optional, and a null reference skips the sprite lookup.
            if (backGroundImage != null)
            {
                backGroundImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(bgSpriteString);
            }
        }
    }
    public void ItemShow(RankingItemData data)
    {
        Data = data;

        // Clearing first keeps repeated ItemShow calls on the same row from stacking listeners.
        // The player's own row gets no handler, so Event_ItemClick fires only for other players.
        itemButton.onClick.RemoveAllListeners();
        if (data.ID != GamePlayerModel.UserData.Id)
        {
            itemButton.onClick.AddListener(ItemButtonClick);
        }
    }
    void ItemButtonClick()
    {
        if (Event_ItemClick != null)
        {
            Event_ItemClick(this);
        }
    }
    List<Text> itemTextList = new List<Text>();
    List<Image> itemImageList = new List<Image>();
    public void PlayGetInAnimation(Vector3 pos)
    {
        // The first call collects the root Image and every Text and Image found under this object.
        // Later calls reuse those lists.
        if (itemTextList.Count == 0)
        {
            cacheTrans = transform.GetComponent<RectTransform>();
            itemImageList.Add(cacheTrans.GetComponent<Image>());
            Transform[] trans = cacheTrans.GetComponentsInChildren<Transform>();
            foreach (var item in trans)
            {
                Text text = item.GetComponent<Text>();
                if (text != null) itemTextList.Add(text);
                Image image = item.GetComponent<Image>();
                if (image != null) itemImageList.Add(image);
            }
        }

        // Slides to pos over 0.3 s while every collected graphic fades to full alpha over 0.5 s.
        cacheTrans.DOAnchorPos(pos, 0.3f);
        for (int i = 0; i < itemImageList.Count; i++)
        {
            itemImageList[i].DOFade(1, 0.5f);
        }
        for (int i = 0; i < itemTextList.Count; i++)
        {
            itemTextList[i].DOFade(1, 0.5f);
        }
    }
    public void PlayGetOutAnimation(Vector3 pos)
    {
        for (int i = 0; i < itemImageList.Count; i++)
        {
            itemImageList[i].DOFade(0, 0.3f);
        }
        for (int i = 0; i < itemTextList.Count; i++)
        {
            itemTextList[i].DOFade(0, 0.3f);
        }

        // Graphics fade out over 0.3 s, and the slide to pos starts after the same delay, so the
        // row moves only once it is invisible.
        Timer.AddDelayFunc(0.3f, () =>
        {
            cacheTrans.DOAnchorPos(pos, 0.3f);
        }, true);
    }

}

/// <summary>
/// Read-only view of one leaderboard row. Its fields are set only through the static InitData
/// factory.
/// </summary>
public class RankingItemData
{
    int id;
    public int IconIndex
    {
        get
        {
            return iconIndex;
        }
    }
    int iconIndex = 0;
    public string Url
    {
        get
        {
            return url;
        }
    }
    string url;
    public int ID
    {
        get
        {
            return id;
        }
    }

    public System.Action Event_RankingTypeChange;

    string rankingCount;
    public string RankingCount
    {
        get
        {
            return rankingCount;
        }
    }
    int rankingNumber;
    public int RankingNumber
    {
        get
        {
            return rankingNumber;
        }
    }

    string name;
    public string Name
    {
        get { return name; }
    }

    RankType rankingType;
    public RankType RankingType
    {
        get
        {
            return rankingType;
        }
    }

    Sprite headSprite;


    /// <summary>
    /// Copies the arguments into a new instance. _rankingNumber may be -1 for unranked entries,
    /// which RankingItem shows as dashes.
    /// </summary>
    static public RankingItemData InitData(int _rankingNumber, string headUrl, string _name, RankType _type, string _rankingCount,int userId,int headIndex)
    {
        RankingItemData tmpData = new RankingItemData();
        tmpData.rankingNumber = _rankingNumber;
        tmpData.name = _name;
        tmpData.rankingType = _type;
        tmpData.rankingCount = _rankingCount;
        tmpData.id = userId;
        tmpData.iconIndex = headIndex;
        tmpData.url = headUrl;

        return tmpData;
    }
}

public class RankingData
{
    public RankType curType;
    int currentRanking;

    /// <summary>
    /// Prosperity at or below 301 counts as unranked. The score and like boards treat 0 or less as
    /// unranked.
    /// </summary>
    public const int Prosperty_Lower_Limit = 301;
   public const int Score_Like_Lower_Limit = 0;

    /// <summary>
    /// 全球排名
    /// </summary>
    public int globalRanking;
    /// <summary>
    /// 全球排名类型
    /// </summary>
    public RankingPositioningType globalPosType;
    /// <summary>
    /// 全球排前十  10<=int
    /// </summary>
    public Dictionary<int, RankingItemData> globalDict = new Dictionary<int, RankingItemData>();
    /// <summary>
    /// 全球排名 >= 11   所有的排名类型
    /// </summary>
    public Dictionary<int, RankingItemData> globalCheckSelfDict = new Dictionary<int, RankingItemData>();
    /// <summary>
    /// The player's own global row. This same instance is placed into globalDict and
    /// globalCheckSelfDict wherever the player appears in them.
    /// </summary>
    public RankingItemData globalItemData;


    /// <summary>
    /// facebook排名
    /// </summary>
    public int facebookRanking;
    /// <summary>
    /// facebook排名类型
    /// </summary>
    public RankingPositioningType facebookPosType;
    /// <summary>
    /// facebook排前十  10<=int
    /// </summary>
    public Dictionary<int, RankingItemData> facebookDict = new Dictionary<int, RankingItemData>();
    /// <summary>
    /// facebook排名 >= 11   所有的排名类型
    /// </summary>
    public Dictionary<int, RankingItemData> facebookCheckSelfDict = new Dictionary<int, RankingItemData>();
    public RankingItemData facebookItemData;

    /// <summary>
    /// 游戏内好友排名
    /// </summary>
    public int insideTheGameRanking;
    /// <summary>
    /// 游戏内好友排名类型
    /// </summary>
    public RankingPositioningType insidTheGamePosType;
    /// <summary>
    /// 游戏内好友排前十  10<=int
    /// </summary>
    public Dictionary<int, RankingItemData> insideTheGameDict = new Dictionary<int, RankingItemData>();
    /// <summary>
    /// 游戏内好友排名 >= 11   所有的排名类型
    /// </summary>
    public Dictionary<int, RankingItemData> insideTheGameCheckSelfDict = new Dictionary<int, RankingItemData>();
    public RankingItemData insideTheGameItemData;

    static public RankingData InitData(RALREREL.Leaderboards_Info info, RankType type, string count)
    {
        RankingData tmpData = new RankingData();
        tmpData.curType = type;
        // The server rank is shifted by one, so 0 becomes 1. globalRanking keeps this value even
        // if currentRanking is replaced by -1 below.
        tmpData.currentRanking = (int)info.rank + 1;
        tmpData.globalRanking = tmpData.currentRanking;

        switch (type)
        {
            case RankType.Ranking_everydaymission_score_icon:
            case RankType.Ranking_like_icon:
                // count must be an integer string, because int.Parse throws FormatException on
                // anything else.
                if (int.Parse(count) <= 0)
                {
                    tmpData.currentRanking = -1;
                }
                break;
            case RankType.Ranking_prosperty_icon:
                if (int.Parse(count) <= Prosperty_Lower_Limit)
                {
                    tmpData.currentRanking = -1;
                }
                break;
        }

        // None is chosen when the player is unranked, or ranks 1 to 5 while fewer than 5 top
        // entries came back. Ranks up to 10 use Position, and higher ranks use Show.
        if ((tmpData.currentRanking <= 5 && info.top_10_list.list.Count < 5) || tmpData.currentRanking == -1)
        {
            //不显示前5名
            tmpData.globalPosType = RankingPositioningType.None;
        }
        else if (tmpData.currentRanking <= 10)
        {
            tmpData.globalPosType = RankingPositioningType.Position;
        }
        else
        {
            tmpData.globalPosType = RankingPositioningType.Show;
        }


        // The player's row uses localized text 678 as its name and the locally supplied count, not
        // a server score.
        tmpData.globalItemData = RankingItemData.InitData(tmpData. currentRanking,GamePlayerModel.UserData.HeadUrl, TableMgr.GetLanguageValue(678), type, count, GamePlayerModel.UserData.Id, GamePlayerModel.UserData.Icon);


        //在中间
        if (tmpData.currentRanking > 1 && info.before.Count > 0 && info.after.Count > 0)
        {
            // The neighbour window is built only when the player is past rank 1 and has entries
            // both before and after. Keys run 1, 2, 3 in insertion order. For example, rank 20
            // with 2 before and 2 after gives ranks 18 and 19, then the player at 20, then 21 and
            // 22.
            SetDict(info.before, type, tmpData, info.before.Count);
            tmpData.globalCheckSelfDict.Add(tmpData.globalCheckSelfDict.Count + 1, tmpData.globalItemData);
            SetDict(info.after, type, tmpData, -1);
        }

        for (int i = 0; i < info.top_10_list.list.Count; i++)
        {
            if (info.top_10_list.list[i].user_id == GamePlayerModel.UserData.Id)
            {
                // When the player is in the top list, the shared self row is reused, so it keeps
                // currentRanking (possibly -1) rather than i + 1.
                tmpData.globalDict.Add(i + 1, tmpData.globalItemData);
            }
            else
            {
                tmpData.globalDict.Add(i + 1, RankingItemData.InitData(i + 1, info.top_10_list.list[i].url, ComUtil.ParseUnicodeString(info.top_10_list.list[i].name), type, info.top_10_list.list[i].score.ToString(), (int)info.top_10_list.list[i].user_id, (int)info.top_10_list.list[i].icon_index));
            }
        }

        // The friends ranking is computed from the local friend list and does not use the server
        // response.
        GetGameInDict(tmpData,type);
        return tmpData;
    }
    static void SetDict(List<RALREREL.Single_Leaderboards_Info> infos,RankType type, RankingData data,int index)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            // Each rank is currentRanking - index + i. With index = before.Count the entries end
            // just above the player; with index = -1 they start one below.
            data.globalCheckSelfDict.Add(data.globalCheckSelfDict.Count + 1, RankingItemData.InitData(data.currentRanking - index + i, infos[i].url, ComUtil.ParseUnicodeString(infos[i].name), type, infos[i].score.ToString(), (int)infos[i].user_id, (int)infos[i].icon_index ));
        }
    }
    static void GetFacebookDict()
    {

    }

    /// <summary>
    /// 游戏中获得字典
    /// </summary>
    static void GetGameInDict(RankingData data, RankType type)
    {
        // Friends whose metric is at or below the board threshold are dropped. The player's own
        // entry is the exception: it is kept so the player can still be located when unranked.
        Dictionary<int, FriendStruct> dict = PlayerDate.Instance.FriendSystemInstance.MyFriends;
        List<FriendStruct> sortedList = new List<FriendStruct>();
        foreach (var item in dict)
        {
            if (item.Value.onlyID == 9999)      //官方机器人
                continue;

            int count = 0;
            switch (type)
            {
                case RankType.Ranking_everydaymission_score_icon:
                    if (item.Value.task_score <= 0)
                    {
                        count = -1;
                    }
                    break;
                case RankType.Ranking_like_icon:
                    if (item.Value.thumbs_up <= 0)
                    {
                        count = -1;
                    }
                    break;
                case RankType.Ranking_prosperty_icon:
                    if (item.Value.properity <= Prosperty_Lower_Limit)
                    {
                        count = -1;
                    }
                    break;
            }
            if(count == -1)
            {
                if (item.Value.onlyID != GamePlayerModel.UserData.Id)
                    continue;
            }
            sortedList.Add(item.Value);
        }
        // Sorts in descending order of the board's metric. List.Sort is unstable, so friends with
        // equal scores may end up in any order.
        switch (type)
        {
            case RankType.Ranking_everydaymission_score_icon:
                sortedList.Sort((a, b) =>
                {
                    return -a.task_score.CompareTo(b.task_score);
                });
                break;
            case RankType.Ranking_like_icon:
                sortedList.Sort((a, b) =>
                {
                    return -a.thumbs_up.CompareTo(b.thumbs_up);
                });
                break;
            case RankType.Ranking_prosperty_icon:
                sortedList.Sort((a, b) =>
                {
                    return -a.properity.CompareTo(b.properity);
                });
                break;
        }
        // Ranks are 1-based list positions. index stays -1 when the metric is at or below the
        // threshold, which after the filtering above can only happen for the player.
        for (int i = 0; i < sortedList.Count; i++)
        {
            var ranking = i + 1;
            int count = 0;
            int index = -1;
            switch (type)
            {
                case RankType.Ranking_everydaymission_score_icon:
                    count = sortedList[i].task_score;
                    if (count > 0)
                    {
                        index = i + 1;
                    }
                    break;
                case RankType.Ranking_like_icon:
                    count = sortedList[i].thumbs_up;
                    if (count > 0)
                    {
                        index = i + 1;
                    }
                    break;
                case RankType.Ranking_prosperty_icon:
                    count = sortedList[i].properity;
                    if (count > RankingData.Prosperty_Lower_Limit)
                    {
                        index = i + 1;
                    }
                    break;
            }
            // The player's fields are set only when the friends map holds an entry whose onlyID
            // equals the player's Id. Otherwise insideTheGameRanking and the position type keep
            // their defaults.
            if (sortedList[i].onlyID == GamePlayerModel.UserData.Id)
            {
                data.insideTheGameRanking = index;
                data.insideTheGameItemData = RankingItemData.InitData(data.insideTheGameRanking, GamePlayerModel.UserData.HeadUrl, TableMgr.GetLanguageValue(678), type, count.ToString(), GamePlayerModel.UserData.Id, GamePlayerModel.UserData.Icon);

                // Same rule as the global board, except the top-5 case checks for fewer than 6
                // entries, the player included.
                if ((data.insideTheGameRanking <= 5 && sortedList.Count < 6) || data.insideTheGameRanking == -1)
                {
                    //不显示前5名
                    data.insidTheGamePosType = RankingPositioningType.None;
                }
                else if (data.insideTheGameRanking <= 10)
                {
                    data.insidTheGamePosType = RankingPositioningType.Position;
                }
                else
                {
                    data.insidTheGamePosType = RankingPositioningType.Show;
                }
                // A ranked player is always added. With the player at rank 14, the dict therefore
                // holds the 10 leading friends plus the player, 11 entries in all.
                if (data.insideTheGameRanking != -1)
                {
                    data.insideTheGameDict.Add(data.insideTheGameDict.Count + 1, data.insideTheGameItemData);
                }
            }
            else if (i < 10)
            {
                // Other friends are kept only within the first ten positions. Keys follow
                // insertion order, not the rank value.
                data.insideTheGameDict.Add(data.insideTheGameDict.Count + 1, RankingItemData.InitData(ranking, sortedList[i].heaeUrl, sortedList[i].nameFriend, type, count.ToString(), sortedList[i].onlyID, sortedList[i].iconIndex));
            }
        }

        // Show implies a rank above 10, so subtracting up to 4 stays in range. The window has five
        // rows: last place gets four above, second-to-last gets three above and one below, and any
        // other position gets two on each side. For example, 15 friends with the player at rank 12
        // gives ranks 10 to 14.
        if (data.insidTheGamePosType == RankingPositioningType.Show)
        {
            switch (sortedList.Count - data.insideTheGameRanking)
            {
                case 0:
                    data.insideTheGameCheckSelfDict.Add(1, GetItemData(data.insideTheGameRanking - 4, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(2, GetItemData(data.insideTheGameRanking - 3, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(3, GetItemData(data.insideTheGameRanking - 2, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(4, GetItemData(data.insideTheGameRanking - 1, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(5, data.insideTheGameItemData);
                    break;
                case 1:
                    data.insideTheGameCheckSelfDict.Add(1, GetItemData(data.insideTheGameRanking - 3, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(2, GetItemData(data.insideTheGameRanking - 2, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(3, GetItemData(data.insideTheGameRanking - 1, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(4, data.insideTheGameItemData);
                    data.insideTheGameCheckSelfDict.Add(5, GetItemData(data.insideTheGameRanking + 1, type, sortedList));
                    break;
                default:
                    data.insideTheGameCheckSelfDict.Add(1, GetItemData(data.insideTheGameRanking - 2, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(2, GetItemData(data.insideTheGameRanking - 1, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(3, data.insideTheGameItemData);
                    data.insideTheGameCheckSelfDict.Add(4, GetItemData(data.insideTheGameRanking + 1, type, sortedList));
                    data.insideTheGameCheckSelfDict.Add(5, GetItemData(data.insideTheGameRanking + 2, type, sortedList));
                    break;
            }
        }
    }

    static RankingItemData GetItemData(int tmpIndex, RankType type, List<FriendStruct> list)
    {
        // Converts the 1-based rank to a list index and reads the board's metric, using 0 for any
        // other type. The returned row keeps the original rank.
        tmpIndex--;
        int count = (type == RankType.Ranking_everydaymission_score_icon) ? list[tmpIndex].task_score :
            ((type == RankType.Ranking_like_icon) ? list[tmpIndex].thumbs_up :
            ((type == RankType.Ranking_prosperty_icon) ? list[tmpIndex].properity : 0));
        return RankingItemData.InitData(tmpIndex + 1, list[tmpIndex].heaeUrl, list[tmpIndex].nameFriend, type, count.ToString(), list[tmpIndex].onlyID, list[tmpIndex].iconIndex);
    }
}

public class RankingModel
{
    public static System.Action<RankType,string> Event_RerefshRanking;

    public static RankingData everydayMission_Score;
    public static RankingData like;
    public static RankingData prosperty;

    public static RankType tmpType;
    /// <summary>
    /// Default button name forwarded with the refresh event until InitData stores another.
    /// </summary>
    public static string tmpName = "GlobalButton";
    public static void InitData(RankType type, string name)
    {
        tmpType = type;
        tmpName = name;
        // The result arrives through the callback, which reads tmpType and tmpName at that point.
        // A second InitData call made before the response changes what gets reported.
        NetMgr.Clinet_Request_Leaderboards(RALREREL.GET_LEADERBOARDS_TYPE.GET_LEADERBOARDS_TYPE_ALL, GetAllServerResponse);
    }

    static void GetAllServerResponse(int msgID, object data, bool isSucceed)
    {
        // On failure nothing is rebuilt and no event fires, so the previous static boards stay in
        // place.
        if (isSucceed)
        {
            RALREREL.Server_Response_LeadersBoards serverData = (RALREREL.Server_Response_LeadersBoards)data;

            // Each board receives the player's local value as its count, and that value also
            // decides the unranked check inside RankingData.InitData.
            everydayMission_Score = RankingData.InitData(serverData.all_list.task_score, RankType.Ranking_everydaymission_score_icon, GamePlayerModel.UserData.DailyTaskTotalScore.ToString());

            like = RankingData.InitData(serverData.all_list.thumbs_up, RankType.Ranking_like_icon, GamePlayerModel.UserData.AppCount.ToString());

            prosperty = RankingData.InitData(serverData.all_list.flourish, RankType.Ranking_prosperty_icon, GamePlayerModel.UserData.Prosperity.ToString());

            if (Event_RerefshRanking != null)
            {
                Event_RerefshRanking(tmpType, tmpName);
            }
        }
    }
}
