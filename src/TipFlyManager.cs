/*
 * Static queue and launcher for TipFly effects. PlayTipFlyAnimation takes a TipFly from the pool,
 * binds its light-up delegate, sizes the icon by name, fills it and queues it. On the next Update
 * the manager launches every queued tip. Tips that start close to the first queued one are
 * staggered, and then the queue is cleared. The size table is static and is filled in Start, so
 * PlayTipFlyAnimation only finds custom sizes after that has run.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class TipFlyManager : MonoBehaviour
{
    public AnimationCurve curve;                        // 动画中弹幕移动的动画曲线
    public FlyPositionOffset flyOffset = FlyPositionOffset.Vertical;    // 出场位置偏移值

    public enum FlyPositionOffset
    {
        Horizontal,
        Vertical,
    }
    
    /// <summary>
    /// The nth tip that starts close to the first one waits n times this before flying.
    /// </summary>
    public const float FLY_DELAY_INTERVAL = 0.4f;                   //弹幕滞留间隔时间

    public const string Gold_Increase = "Game_video_buff_coin_get_increase_icon";                   // 金币增幅
    public const string Exp_Increase = "Game_video_buff_exp_get_increase_icon";                     // 经验增幅
    public const string BuildingGold_Reduce = "Game_video_buff_building_cost_reduce_icon";          // 建筑降价
    public const string ProductTime_Reduce = "Game_video_buff_product_time_reduce_icon";            // 制作时间缩短
    public const string BuildingTime_Reduce = "Game_video_buff_building_time_reduce_icon";          // 建筑建造时间缩短
    public const string ShipTime_Reduce = "Game_video_buff_planeship_time_reduce_icon";             // 载重时间缩短
    public const string Gold_Numbers = "Store_coin_4";                                              // 金币数量
    public const string Diamond_Numbers = "Store_diamond_2";                                        // 钻石数量
    public const string AirportTime_Increase = "OrderPlane_RemoveTime";                             // 的号飞机运送增加

    public const string TipFly_Gold = "150016";             // 金币 Tip 动画
    public const string TipFly_Diamond = "150017";          // 钻石 Tip 动画
    public const string TipFly_Exp = "150028";              // 经验 Tip 动画
    public const string TipFly_FriendShipPoint = "150099"; // 增加地主度节点
    public const string TipFly_ActivityMonetary = "150031"; // 获得活动币
    public const string TipFly_Prosperity = "150027";       // 增加繁荣度节点
    public const string TipFly_Friendliness = "150029";    // 增加亲密度节点


    public const float Diamond_Offset = -8;       //前 Tip 坐标 与 文本 y 的偏移值


    ///   不同的 剪影用不同的大小去显示
    public static Vector2 Image_DefaultSize = new Vector2(100, 100);                    // 初始值
    static List<TipFly> tipFlyList = new List<TipFly>();
    /// <summary>
    /// Maps an icon name to the side of a square icon size. Names not in the table fall back to
    /// 100×100.
    /// </summary>
    static Dictionary<string, int> tipImageSizeDict = new Dictionary<string, int>();

    /// <summary>
    /// Dictionary.Add throws if a key is already present, and the dictionary is static, so these
    /// entries can be added only once per domain.
    /// </summary>
    void Start()
    {
        tipImageSizeDict.Add(TipFly_Gold, 60);
        tipImageSizeDict.Add(TipFly_Diamond, 60);
        tipImageSizeDict.Add(TipFly_Exp, 75);
        tipImageSizeDict.Add(TipFly_Friendliness, 50);
        tipImageSizeDict.Add(TipFly_FriendShipPoint, 50);
        tipImageSizeDict.Add(Gold_Numbers, 150);
        tipImageSizeDict.Add(Diamond_Numbers, 150);
    }

    void Update()
    {
        //  如果有 TipFly 需要播放
        if (tipFlyList.Count > 0)
        {
            // The first queued tip is the reference point for deciding which tips to stagger.
            Vector3 firstPos = tipFlyList[0].selfMessage.startPosition;
            int num = 0;

            for (int i = 0; i < tipFlyList.Count; i++)
            {
                //  默认都不卡顿
                bool isStutter = false;

                //  判断 TipFly 是否需要卡顿
                if (i > 0)
                {
                    float distance = Vector3.Distance(tipFlyList[i].selfMessage.startPosition, firstPos);
                    RectTransform rectTransform = tipFlyList[i].GetComponent<RectTransform>();
                    // The world distance is turned into a screen-relative value using the tip's
                    // height and the camera size. For example, a distance of 0.1 with a height of
                    // 100 and an orthographic size of 10 gives 0.5, which is under 1, so the tip
                    // is staggered. A distance of 0.5 gives 2.5, and that tip flies at once.
                    distance = distance * rectTransform.sizeDelta.y / AppMgr.Instance.mainCamera.orthographicSize / 2;

                    if (distance < 1)
                    {
                        isStutter = true;
                        // num counts only the close tips, so the first close one waits 0.4 and the
                        // second 0.8, while far tips start immediately.
                        ++num;
                    }
                }

                if (isStutter)
                {
                    tipFlyList[i].MoveToTagert(num * FLY_DELAY_INTERVAL);
                }
                else
                {
                    tipFlyList[i].MoveToTagert(0);
                }
            }

            // Clearing the queue ensures each tip is launched exactly once.
            tipFlyList.Clear();
        }
    }

    /// <summary>
    /// 外界调用， 播放 TipFly 动画
    /// </summary>
    /// <param name="message"></param>
    public static void PlayTipFlyAnimation(TipFlyMessage message)
    {
        //  生成对象
        TipFly tipFly = EntranceSceneCtrl.Instance.simplePool.GetGo<TipFly>();

        //  通过字典根据资源图片名确定 TipFly 图片的大小
        BindEventForTipFly(tipFly);
        // The size is written onto the message object before SetImageAndText reads
        // message.imageSize.
        tipFly.selfMessage = message;
        if (tipImageSizeDict.ContainsKey(message.name))
        {
            int size = tipImageSizeDict[message.name];
            message.imageSize = new Vector2(size, size);
        }
        else
        {
            message.imageSize = Image_DefaultSize;
        }
        tipFly.SetImageAndText(message);

        tipFlyList.Add(tipFly);
    }

    /// <summary>
    /// 通过 MainUI 
    /// </summary>
    /// <param name="tipfly"></param>
    public static void BindEventForTipFly(TipFly tipfly)
    {
        //  绑定飞行动画
        if (tipfly.Delegate_MainUI_LightUp != null)
        {
            // A pooled TipFly may already carry the handler from an earlier use, so it is removed
            // before being added, which keeps a single subscription.
            tipfly.Delegate_MainUI_LightUp -= PanelMainUICtrl.instance.SelfMainAnimaion.PlayOneAnimatorLightUp;
        }
        tipfly.Delegate_MainUI_LightUp += PanelMainUICtrl.instance.SelfMainAnimaion.PlayOneAnimatorLightUp;
    }
}
