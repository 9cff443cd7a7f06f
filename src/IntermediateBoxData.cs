/*
 * Holds one order box's state, built from a server Ticket_Box and converted back to a smaller
 * message. Setters for the four flags raise change events that IntermediateBox listens to, while
 * the other setters raise nothing. Setting a product id also resolves the matching warehouse item.
 */
using System;
using RALREREL;

public class IntermediateBoxData
{
    /// <summary>
    /// These are raised on every assignment to IsEmpty, IsRequireFriendHelp, IsDouble and
    /// IsSendOut, even when the value does not change.
    /// </summary>
    public Action<IntermediateBoxData> Event_IsEmptyChanged;
    public Action<IntermediateBoxData> Event_IsFilledByFriendChanged;
    public Action<IntermediateBoxData> Event_IsDoubleChanged;
    public Action<IntermediateBoxData> Event_IsSendOutChanged;

    private int boxID;
    /// <summary>
    /// Backs IsRequireFriendHelp.
    /// </summary>
    private bool isFilledByFriend;
    private bool isDouble;
      // 是否已经送出
      private bool isSendOut;
    private int needProductId;
    private int needProductCount;
    private int rewardProductId;
    private int rewardProductCount;
    private int rewardExp;
    private int rewardFriendPoint;
    private int helperId;
    private string helperUrl;
    private int helperIcon;
    private string helperName;
    private bool isEmpty;
    private bool fill_flag;
    private bool get_flag;
    private bool thanks_flag;
    /// <summary>
    /// These stay null until NeedProductId or RewardProductId is set.
    /// </summary>
    private WarehouseItemData requiredWareHouseItem = null;
    private WarehouseItemData rewardWareHouseItem = null;
    /// <summary>
    /// 当前是庄为空
    /// </summary>
    public bool IsEmpty
    {
        get { return isEmpty; }
        set
        {
            isEmpty = value;
            if (Event_IsEmptyChanged != null) Event_IsEmptyChanged(this);
        }
    }
    /// <summary>
    /// 当前需要求助好友帮忙
    /// </summary>
    public bool IsRequireFriendHelp
    {
        get { return isFilledByFriend; }
        set
        {
            isFilledByFriend = value;
            if (Event_IsFilledByFriendChanged != null) Event_IsFilledByFriendChanged(this);
        }
    }
    /// <summary>
    /// 双倍奖励
    /// </summary>
    public bool IsDouble
    {
        get { return isDouble; }
        set
        {
            isDouble = value;
            if (Event_IsDoubleChanged != null) Event_IsDoubleChanged(this);
        }
    }
    /// <summary>
    /// 箱子ID
    /// </summary>
    public int BoxID
    {
        get { return boxID; }
        set { boxID = value; }
    }
      // 是否已经送出
      public bool IsSendOut
      {
        get { return isSendOut; }
        set
        {
          isSendOut = value;
          if (Event_IsSendOutChanged != null) Event_IsSendOutChanged(this);
        }
      }
    public WarehouseItemData RequiredWareHouseItem
    {
        get { return requiredWareHouseItem; }
    }

    public WarehouseItemData RewardWareHouseItem
    {
        get { return rewardWareHouseItem; }
    }
    /// <summary>
    /// 所需的产品ID
    /// </summary>
    public int NeedProductId
    {
        get { return needProductId; }
        set
        {
            needProductId = value;
            // The item is looked up again on every set. IntermediateBox checks it for null before
            // subscribing to its count.
            requiredWareHouseItem = WarehouseModel.GetItemData(needProductId);
        }
    }
    /// <summary>
    /// 所需产品的数量
    /// </summary>
    public int NeedProductCount
    {
        get { return needProductCount; }
        set { needProductCount = value; }
    }
    /// <summary>
    /// 奖励的产品ID
    /// </summary>
    public int RewardProductId
    {
        get { return rewardProductId; }
        set {
            rewardProductId = value;
            // These two reward ids bypass the warehouse. They get a new item with count 0 and a
            // sprite named "Reward_" plus the id, taken from the product icon atlas; for example,
            // 150016 looks up "Reward_150016".
            if (rewardProductId != 150016 && rewardProductId != 150017)
                rewardWareHouseItem = WarehouseModel.GetItemData(rewardProductId);
            else
            {
                rewardWareHouseItem = new WarehouseItemData(rewardProductId, 0);
                
                rewardWareHouseItem.Sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("Reward_" + rewardProductId.ToString());
            }
        }
    }
    /// <summary>
    /// 奖励的数量
    /// </summary>
    public int RewardProductCount
    {
        get { return rewardProductCount; }
        set { rewardProductCount = value; }
    }
    /// <summary>
    /// 奖励的经验
    /// </summary>
    public int RewardExp
    {
        get { return rewardExp; }
        set { rewardExp = value; }
    }
    /// <summary>
    /// 奖励的好友点数
    /// </summary>
    public int RewardFriendPoint
    {
        get { return rewardFriendPoint; }
        set { rewardFriendPoint = value; }
    }

    /// <summary>
    /// 当前帮忙的好友
    /// </summary>
    public int HelperId
    {
        get { return helperId; }
        set { helperId = value; }
    }
    /// <summary>
    /// 当前帮忙的好友的头像url
    /// </summary>
    public string HelperUrl
    {
        get { return helperUrl; }
        set { helperUrl = value; }
    }

	
    public int HelperIcon
    {
        get { return helperIcon; }
        set { helperIcon = value; }
    }
    /// <summary>
    /// 当前帮忙的好友的姓名
    /// </summary>
    public string HelperName
    {
        get { return helperName; }
        set { helperName = value; }
    }

    public bool IsCanComplete
    {
        // True when the box is empty and stock is at least the need; for example, need 4 with 4 in
        // stock gives true. It requires requiredWareHouseItem to be set.
        get { return IsEmpty && !(requiredWareHouseItem.Count < NeedProductCount); }
    }

    public bool Fill_flag
    {
        get { return fill_flag; }
        set { fill_flag = value; }
    }

    public bool Get_flag
    {
        get { return get_flag; }
        set { get_flag = value; }
    }

    public bool Thanks_flag
    {
        get { return thanks_flag; }
        set { thanks_flag = value; }
    }

    /// <summary>
    /// 从 protobuff 的数据格式生成自身
    /// </summary>
    /// <param name="boxItemInfo"></param>
    /// <returns></returns>
    public static IntermediateBoxData ParseFromProtobuffData(Ticket_Box boxItemInfo, INTERMEDIATE_TICKET_STATUS shipType = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
    {
        var dataItem = new IntermediateBoxData();
        dataItem.NeedProductId = (int)boxItemInfo.need_product_id;
        dataItem.NeedProductCount = (int)boxItemInfo.need_product_count;
        dataItem.RewardProductId = (int)boxItemInfo.reward_product_id;
        dataItem.RewardProductCount = (int)boxItemInfo.reward_product_count;
        dataItem.RewardExp = (int)boxItemInfo.reward_exp;
        dataItem.RewardFriendPoint = (int)boxItemInfo.reward_friend_point;

        dataItem.HelperId = (int)boxItemInfo.helper_id;
        dataItem.HelperUrl = boxItemInfo.helper_url;
        dataItem.HelperIcon = (int)boxItemInfo.helper_icon;
        dataItem.HelperName = ComUtil.ParseUnicodeString(boxItemInfo.helper_name);

        dataItem.Fill_flag = boxItemInfo.fill_flag;
        dataItem.Get_flag = boxItemInfo.get_flag;
        dataItem.Thanks_flag = boxItemInfo.thanks_flag;
        // In the waiting status a box is empty when it is unfilled. In any other status an
        // unfilled box is empty, and a filled box is empty only if get_flag is set; for example,
        // filled and collected gives IsEmpty true.
        if (shipType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
        {
            dataItem.IsEmpty = !boxItemInfo.fill_flag;
        }
        else
        {
            // 已经填好
            if (boxItemInfo.fill_flag)
            {
                dataItem.IsEmpty = boxItemInfo.get_flag;
            }
            else
            {
                dataItem.IsEmpty = true;
            }
        }

        return dataItem;
    }

    /// <summary>
    /// 转换为 protobuffer 数据格式
    /// </summary>
    /// <param name="boxData"></param>
    /// <returns></returns>
    public static QUABEVEX.Intermediate_box_items_info ConvertToProtobuffData(IntermediateBoxData boxData)
    {
        // Only four fields are sent. The flags become 1 or 0, and box_id comes from the backing
        // field.
        var boxItem = new QUABEVEX.Intermediate_box_items_info()
        {
            is_empty = (uint)(boxData.IsEmpty ? 1 : 0),
            is_friend = (uint)(boxData.IsRequireFriendHelp ? 1 : 0),
            ts_double = (uint)(boxData.IsDouble ? 1 : 0),
            box_id = (uint)boxData.boxID, 
        };
        return boxItem;
    }

    public IntermediateBoxData Clone()
    {
           // This is a shallow copy. The clone shares the warehouse items and starts with the same
           // event subscribers, but later subscriptions on one object do not reach the other
           // because delegates are immutable.
           return (IntermediateBoxData) this.MemberwiseClone();
    }
    
}
