/*
 * Gathers the game's TalkingData analytics calls into static helpers: session start from config,
 * account setup, level and tutorial missions, currency charge, reward and spend records, and
 * custom events. MyAccount is shared state that RecordLoadCount sets and RecordCurrentLevel needs,
 * so levels reported before it is set are dropped. The id list arr splits products into special
 * and normal, and the three bucket tables turn gold, diamonds or friendship points into range
 * labels for button click events.
 */
using UnityEngine;
using System.Collections.Generic;

//TalkingData统计类
public static class TDGAModel
{
    //TalkingData相关字典
    public static Dictionary<int, string> GOLD = new Dictionary<int, string>()
    {
        {0, "0"},
        {500,"1-500"},
        {1000,"501-1000"},
        {2000,"1001-2000"},
        {5000,"2001-5000"},
        {10000,"5001-10000"},
        {50000,"10001-50000"}
    };

    /// <summary>
    /// Each key is the inclusive top of its range, and GetMianUITipString walks the entries in the
    /// order written here, so keys have to stay ascending; 37 diamonds passes 0 and 10 and stops at
    /// 50, giving "11-50".
    /// </summary>
    public static Dictionary<int, string> DIAMOND = new Dictionary<int, string>()
    {
        {0, "0"},
        {10,"1-10"},
        {50,"11-50"},
        {100,"51-100"},
        {200,"101-200"},
        {500,"201-500"},
        {1000,"501-1000"},
        {5000,"1001-5000"}
    };

    /// <summary>
    /// Friendship points above 500 match no key and fall through to "501+".
    /// </summary>
    public static Dictionary<int, string> FRIENDSHIP = new Dictionary<int, string>()
    {
        {0, "0"},
        {50,"1-50"},
        {200,"51-200"},
        {500,"201-500"}
    };
    //我的账户系统
    public static TDGAAccount MyAccount;


    //---------当前所有的内购id
    public static int[] arr = new int[16]{
        129001,129002,129003,129005,129004,
        150001,150002,150003,150004,150005,150006,150007,
        150008,150009,150013,150014 };

    /// <summary>
    /// TalkingData init setup
    /// </summary>
	public static void TaklingDataInit()
    {
        string key = GameData.Config["TalkingDataAppKey"].ToString();
        string id = GameData.Config["TalkingDataChannelID"].ToString();
        // Uniyt3DSDK calls this from Start and ends the session with TalkingDataGA.OnEnd in
        // OnDestroy.
        TalkingDataGA.OnStart(key, id);
    }
    /// <summary>
    /// 记录账户
    /// </summary>
    public static void RecordLoadCount()
    {
        //只有FaceBook和Guest两种登录方式
        if (PlayerProfile.LoadFaceBookID() != string.Empty)
        {
            //FaceBook登录
            MyAccount  = TDGAAccount.SetAccount(PlayerProfile.LoadFaceBookID());
        }
        else
        {
            //Default登录方式为GUID
            MyAccount = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        }
        //Guest登录，名称为空
        if (!string.IsNullOrEmpty(GamePlayerModel.UserData.Name))
        {
            // The account id set above is the stored Facebook id when non-empty, else the
            // TalkingData device id; a name is added only when the player has one.
            MyAccount.SetAccountName(GamePlayerModel.UserData.Name);
        }
    }
    /// <summary>
    /// 记录当前关卡
    /// </summary>
    /// <param name="level"></param>
    public static void RecordCurrentLevel(int level)
    {
        // With no account from RecordLoadCount this is a no-op, so neither the level nor its
        // mission timing is recorded.
        if (MyAccount != null)
        {
            MyAccount.SetLevel(level);
            //task时间统计
            TaskStatics(level);
        }
    }
    /// <summary>
    /// 充值请求
    /// </summary>
    /// <param name="orderID"></param>
    /// <param name="type"></param>
    /// <param name="realMoney"></param>
    /// <param name="virtualMoney"></param>
    public static void OnChargeRequest(string orderID, string type, double realMoney, int virtualMoney)
    {
        // The currency code comes from APCallBack.Instance and the platform label is fixed, so
        // only the order, product type and two amounts vary per call.
        TDGAVirtualCurrency.OnChargeRequest(
            orderID,                                //交易流水号
            type,                                   //商品种类
            realMoney,                              //充值金额(现实世界)
            APCallBack.Instance.currencyCode,       //货币类型
            virtualMoney,                           //购买该商品所对应的虚拟货币数量
            "苹果官方");                             //使用该次付费服务的平台
    }
    /// <summary>
    /// 网关支付成功
    /// </summary>
    /// <param name="orderID"></param>
    public static void OnChargeSuccess(string orderID)
    {
        //传入OnChargeRequest中生成的orderID
        TDGAVirtualCurrency.OnChargeSuccess(orderID);
    }
    /// <summary>
    /// 获得钻石记录
    /// </summary>
    /// <param name="rewardCount"></param>
    /// <param name="type"></param>
    public static void GetDiamondStatistics(double rewardCount, GetDiamondType type) {
        TDGAVirtualCurrency.OnReward(
            rewardCount,            //奖励的虚拟货币数量
            type.ToString());        //赠送虚拟货币的原因
    }
    /// <summary>
    /// 消费钻石统计
    /// </summary>
    /// <param name="diamondCount"></param>
    /// <param name="type"></param>
    public static void ExpendDiamondConsume(double diamondCount, ExpendDiamondType type) {
        // The cast to int drops any fraction before Abs, so -30.7 is sent as 30; each spend is
        // logged as one item named after the enum value.
        double _tmp = Mathf.Abs((int)diamondCount);
        TDGAItem.OnPurchase(
            type.ToString(),               //消费物品的名称
            1,                      //消费物品的数量                              
            _tmp                    //支付物品花费的货币数量（必须为正数）    
            );
    }
    /// <summary>
    /// task时间统计
    /// </summary>
    /// <param name="currentLevel"></param>
    public static void TaskStatics(int currentLevel)
    {
        // Level 2 only opens mission "LV2"; every other level closes the previous level's mission
        // and opens its own, so level 5 completes "LV4" and begins "LV5".
        if (currentLevel == 2)
        {
            TDGAMission.OnBegin("LV" + currentLevel);
        }
        else
        {
            TDGAMission.OnCompleted("LV" + (currentLevel - 1));
            TDGAMission.OnBegin("LV" + (currentLevel));
        }
        
    }
    /// <summary>
    /// 引导记录Start
    /// </summary>
    /// <param name="section"></param>
    /// <param name="index"></param>
    public static void TutorialStaticsStart(TutorialSection section,int index)
    {
        // TutorialStaticsOver builds the identical name from the same section and index, which
        // pairs the two calls as one mission.
        TDGAMission.OnBegin("引导区间:" + section + " 索引:" + index);
    }
    /// <summary>
    /// 引导记录Over
    /// </summary>
    /// <param name="section"></param>
    /// <param name="index"></param>
    public static void TutorialStaticsOver(TutorialSection section, int index)
    {
        TDGAMission.OnCompleted("引导区间:" + section + " 索引:" + index);
    }
    /// <summary>
    /// 自定义事件，（购买||上架）(普通套装||特殊套装)
    /// </summary>
    /// <param name="isUpLoad"></param>
    /// <param name="productId"></param>
    public static void UserDefineEvent(bool isUpLoad,int productId = -1)
    {
        // Upload or buy, crossed with membership in arr, gives four event names; the default
        // productId of -1 is not in arr, so it counts as normal.
        SelfEvent eventType;
        if (isUpLoad)
        {
            if (JudgeSpecial(productId))
                eventType = SelfEvent.UpSpecial;
            else
                eventType = SelfEvent.UpNormal;
        }
        else
        {
            if (JudgeSpecial(productId))
                eventType = SelfEvent.BuySpecial;
            else
                eventType = SelfEvent.BuyNormal;
        }
        // One entry keyed by the event name carries the product name looked up in TableMgr.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        //模板
        eventData.Add(eventType.ToString(), TableMgr.Instance.GetProductinInfoById(productId).productName);
        TalkingDataGA.OnEvent(eventType.ToString(), eventData);
    }
    /// <summary>
    /// 自定义事件2 钻石消耗，金币消耗，活动参与人数统计，检视参与人数统计，黏性度统计
    /// </summary>
    /// <param name="type"></param>
    public static void UserDefineEvent(SelfEvent type)
    {
        // The enum name is both the event id and the single key, with the fixed value "Event".
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        //模板
        eventData.Add(type.ToString(), "Event");
        TalkingDataGA.OnEvent(type.ToString(), eventData);
    }

    //判断是否是特殊商品
    private static bool JudgeSpecial(int productId)
    {
        // Linear scan over the 16 ids in arr; risSpectialProduct below repeats the same check.
        for (int i = 0; i < arr.Length; i++)
        {
            if (productId == arr[i])
            {
                return true;
            }
        }
        return false;
    }
    //判断是否是特殊商品
    public static bool risSpectialProduct(int ID)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            if (ID == arr[i])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 统计UI各个Btn点击数,type为那个按钮
    /// </summary>
    /// <param name="type"></param>
    public static void MianUITipEvent(MainUIButtonTipEnum type) {
        // The event is named after the button, with one entry keyed by the player's level whose
        // value is that button's range label.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        GamePlayerData data = GamePlayerModel.UserData;
        string tipName = GetMianUITipString(type, data);
        //模板
        eventData.Add(data.Level.ToString(), tipName);
        TalkingDataGA.OnEvent(type.ToString(), eventData);
    }
    /// <summary>
    /// 获取播放Tip事件
    /// </summary>
    /// <param name="type"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string GetMianUITipString(MainUIButtonTipEnum type,GamePlayerData data) {
        // Returns the first bucket whose key is at least the amount, so 1200 gold gives
        // "1001-2000" and any amount at or below zero gives "0"; other button types return
        // "MianUITip".
        switch (type) {
            case MainUIButtonTipEnum.btn_coin:
                foreach (var item in GOLD) {
                    if (data.Gold <= item.Key)
                        return item.Value;
                }
                // Amounts above every key land here, such as 60000 gold.
                return "50001+";
            case MainUIButtonTipEnum.btn_diamond:
                foreach (var item in DIAMOND) {
                    if (data.Diamond <= item.Key)
                        return item.Value;
                }
                return "5001+";
            case MainUIButtonTipEnum.btn_friendpoint:
                foreach (var item in FRIENDSHIP) {
                    if (data.FriendshipPoint <= item.Key)
                        return item.Value;
                }
                return "501+";
        }
        return "MianUITip";
    }
}
