/*
 * Shows a pooled reward popup: InitData lays reward icons out in a grid, builds one fly message
 * per reward and enables the box animator, whose two animation callbacks then show the ribbon and
 * pop the icons out around a spinning glitter. When the spin ends the icons hide, the stored
 * callback receives the messages, and BackPool fades the popup and returns it to SimplePool.
 * OnCreate must run before InitData, since it subscribes the animation callbacks and loads the
 * item prefab, and OnUse resets the visuals before each reuse. The static DefaultChangeData and
 * DefaultCallBack map reward names to player or warehouse changes and fly events.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelGiftBoxUICtrl : MonoBehaviour, IPool
{
    public const int COLUMN_LIMIT = 6;
    public static readonly Vector2 ITEM_SIZE = new Vector2(150f, 150f);
    public static readonly Vector2 ITEM_SIZE_LITTLE = new Vector2(100f, 100f);
    public static readonly Vector2 GRID_SIZE = new Vector2(190f, 190f);
    public static readonly Vector3 INIT_SCALE = new Vector3(0.7f, 0.7f, 0.7f);

    public Image maskImage;
    public Animator giftBoxAnimation;
    public Image glitterImage;
    public GiftBoxAnimationEvent animationEvent;
    public GameObject ribbon;
    public Transform itemContainer;

    private SimplePool simplePool;
    private PrefabPool pool;

    private TipFlyMessage[] flyMessage;
    private GiftBoxCallBack callback;

    /// <summary>
    /// Item views are created on demand and kept; the list only grows, so a later call with fewer
    /// rewards hides the surplus instead of destroying it.
    /// </summary>
    private List<GameItem> giftBoxItemList = new List<GameItem>();
    private GameItem itemPrefab;

    /// <summary>
    /// Reward count from the latest InitData; AnimationShow loops only to it, so surplus pooled
    /// items stay hidden.
    /// </summary>
    private int dataLength;

    public static void DefaultChangeData(string[] spriteNames, int[] counts)
    {
        //礼盒默认效果 生产仓库物品以及更改玩家数据   如果有其他效果传进来自定义函数

        for (int i = 0; i < spriteNames.Length; i++)
        {
            int analyzeInt_ProductID = 0;
            // Numeric names are product ids: 150016 is credited as gold, 150017 as diamonds, any
            // other number goes to the warehouse. counts must be at least as long as spriteNames.
            if (int.TryParse(spriteNames[i], out analyzeInt_ProductID))
            {
                if (analyzeInt_ProductID != 150016 && analyzeInt_ProductID != 150017)
                {
                    WarehouseModel.AddItem(analyzeInt_ProductID, counts[i]);
                }
                else if (analyzeInt_ProductID == 150016)
                {
                    GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.gold, counts[i]);
                }
                else
                {
                    GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.diamond, counts[i]);
                }
                continue;
            }

            // Non-numeric names are recognised only as the coin or diamond sprite names; anything
            // else is logged and skipped.
            if (spriteNames[i] == "Store_coin_4")
            {
                GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.gold, counts[i]);
                continue;
            }
            if (spriteNames[i] == "Store_diamond_2")
            {
                GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.diamond, counts[i]);
                continue;
            }
            Debug.LogError("礼盒奖励出现未知的奖励类型SpriteName" + spriteNames[i]);
        }
    }

    public static void DefaultCallBack(TipFlyMessage[] messages)
    {
        for (int i = 0; i < messages.Length; i++)
        {
            int analyzeInt_ProductID = 0;
            // Same classification as DefaultChangeData; each recognised reward is sent as event
            // 126 with its flyType set, while unrecognised names send nothing and log nothing.
            if (int.TryParse(messages[i].name, out analyzeInt_ProductID))
            {
                //物品
                if (analyzeInt_ProductID != 150016 && analyzeInt_ProductID != 150017)
                {
                    messages[i].flyType = TipFlyMessage.FlyType.WareHouse;
                    UIEventManger.Instance.SendEvent(126, messages[i]);
                }
                //金币或钻石
                else
                {
                    messages[i].flyType = TipFlyMessage.FlyType.Player;
                    UIEventManger.Instance.SendEvent(126, messages[i]);
                }
                continue;
            }

            //金币
            if (messages[i].name == "Store_coin_4")
            {
                messages[i].flyType = TipFlyMessage.FlyType.Player;
                UIEventManger.Instance.SendEvent(126, messages[i]);
                continue;
            }
            //钻石
            if (messages[i].name == "Store_diamond_2")
            {
                messages[i].flyType = TipFlyMessage.FlyType.Player;
                UIEventManger.Instance.SendEvent(126, messages[i]);
                continue;
            }
        }
    }

    #region 初始化

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        simplePool = poolMgr;
        gameObject.GetComponent<Canvas>().worldCamera = AppMgr.Instance.mainCamera;
        animationEvent.Event_AnimationPlayOver += AnimationShow;
        animationEvent.Event_AnimationRibbonShow += RibbonShow;
        itemPrefab = ResMgr.Instance.Load("GiftBoxGameItem", typeof(GameItem)) as GameItem;
    }

    public void OnUse()
    {
        ribbon.gameObject.SetActive(false);
        maskImage.gameObject.SetActive(false);
        giftBoxAnimation.gameObject.SetActive(false);
        glitterImage.gameObject.SetActive(false);
        // AnimationShow leaves the glitter at scale 1, so it is put back to 0.7 before reuse.
        glitterImage.transform.localScale = INIT_SCALE;

        gameObject.SetActive(true);
    }

    public void OnDes()
    {
    }

    public void InitData(string[] iconName, int[] iconNumber, GiftBoxCallBack callBack)
    {

        //不能先开启动画。不然OnCreate还没开启事件监听
        SoundMgr.Instance.PlaySound("rewardBox");
        #region 动态创建

        //创建对象
        while (iconName.Length > giftBoxItemList.Count)
        {
            GameItem item = Instantiate(itemPrefab, itemContainer);
            giftBoxItemList.Add(item);
        }

        #endregion
        dataLength = iconName.Length;
        // rows is integer division, counting full rows of six: 3 rewards give 0, 6 give 1, 8 give
        // 1; columns is capped at six.
        int rows = iconName.Length / 6;
        int columns = iconName.Length > 6 ? 6 : iconName.Length;

        //若列数为单数 基准值为列数 /2
        float columnsPosition = columns / 2f;
        float rowsPosition = rows / 2f;

        for (int i = 0; i < giftBoxItemList.Count; i++)
        {
            GameItem itemCtrl = giftBoxItemList[i];
            itemCtrl.gameObject.SetActive(false);
            if (i < iconName.Length)
            {
                int iPos = i / 6;
                int jPos = i % 6;

                Vector3 startPos = Vector3.zero;
                // Centres the grid on the container with 190-unit cells: for 8 rewards
                // columnsPosition is 3 and rowsPosition 0.5, so item 0 lands at (-475, 190) and
                // item 7 (row 1, column 1) at (-285, 0); for 3 rewards x is -190, 0, 190 at y 95.
                startPos.x = (jPos - columnsPosition) * GRID_SIZE.x + GRID_SIZE.x / 2f;
                startPos.y = (rowsPosition - iPos) * GRID_SIZE.x + GRID_SIZE.y / 2f;

                itemCtrl.transform.localPosition = startPos;
                itemCtrl.transform.localScale = Vector3.one;

                // The two ids credited as gold and diamonds get the 100x100 image; every other
                // reward is 150x150.
                if (iconName[i] == "150016" || iconName[i] == "150017")
                {
                    itemCtrl.SetImageSize(ITEM_SIZE_LITTLE);
                }
                else
                {
                    itemCtrl.SetImageSize(ITEM_SIZE);
                }

                // A zero count hides the label; iconNumber must be at least as long as iconName,
                // as both are indexed by i.
                if (iconNumber[i] != 0)
                {
                    if (iconName[i] == "OrderPlane_RemoveTime")
                    {
                        itemCtrl.itemCountText.text = "+ " + iconNumber[i] + "h";
                    }
                    else
                    {
                        itemCtrl.itemCountText.text = "x " + iconNumber[i];
                    }
                    // Drops the label below the image by half the image height plus half the label
                    // height, e.g. a 150-high image and 40-high label give an offset of 95.
                    float base_height = itemCtrl.itemImage.rectTransform.sizeDelta.y / 2 + itemCtrl.itemCountText.rectTransform.sizeDelta.y / 2;
                    if (iconName[i] == "150017")
                    {
                        itemCtrl.itemCountText.rectTransform.anchoredPosition = new Vector2(-8, -base_height);
                    }
                    else
                    {
                        itemCtrl.itemCountText.rectTransform.anchoredPosition = new Vector2(0, -base_height);
                    }
                    itemCtrl.itemCountText.gameObject.SetActive(true);
                }
                else
                {
                    itemCtrl.itemCountText.gameObject.SetActive(false);
                }

                // Tries the product-icon atlas first and falls back to the GUI atlas; if both
                // miss, the image gets a null sprite.
                Sprite sp = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(iconName[i]);
                if(sp == null)
                {
                    sp = ComUtil.GetSpriteForGUI_AtlasBySpriteName(iconName[i]);
                }
                itemCtrl.itemImage.sprite = sp;
            }
        }

        maskImage.gameObject.SetActive(true);
        maskImage.color = MathUtilLite.ColorB;
        maskImage.DOColor(MathUtilLite.ColorMask, 0.5f);

        callback = callBack;
        flyMessage = new TipFlyMessage[iconName.Length];
        for (int i = 0; i < iconName.Length; i++)
        {
            TipFlyMessage message = new TipFlyMessage();
            message.name = iconName[i];
            message.mount = iconNumber[i];
            // Read after layout, so each message starts from its item's world position in the
            // grid.
            message.startPosition = giftBoxItemList[i].itemImage.transform.position;
            message.isGiftBox = true;
            flyMessage[i] = message;
        }
        giftBoxAnimation.gameObject.SetActive(true);
    }

    #endregion

    #region 游戏结束 归还

    public void BackPool()
    {
        // Both fades run together, but only the mask's completion, after 0.3 seconds, returns the
        // popup to the pool.
        glitterImage.DOColor(MathUtilLite.ColorA, 0.3f);

        maskImage.DOColor(MathUtilLite.ColorB, 0.3f).OnComplete(() =>
        {
            simplePool.DesGo(this);
        });
    }

    #endregion
    #region 动画

    private void RibbonShow()
    {
        ribbon.gameObject.SetActive(true);
    }

    private void AnimationShow()
    {
        glitterImage.gameObject.SetActive(true);
        glitterImage.color = Color.white;
        glitterImage.transform.DOScale(1.3f, 0.2f).OnComplete(() =>
{
    glitterImage.transform.DOScale(1f, 0.15f);
});

        for (int i = 0; i < dataLength; i++)
        {
            giftBoxItemList[i].gameObject.SetActive(true);
            // go is declared inside the loop body, so each completion lambda captures its own item
            // rather than the last one.
            GameItem go = giftBoxItemList[i];

            go.transform.DOScale(1.3f, 0.2f).OnComplete(() =>
            {
                go.transform.DOScale(1f, 0.15f);
            });
        }

        // FastBeyond360 makes the glitter spin a full turn over 1.8 s instead of treating -360 as
        // no rotation; the end of this spin, not the pop, closes the popup.
        Tweener tweener = glitterImage.transform.DORotate(new Vector3(0, 0, -360), 1.8f, RotateMode.FastBeyond360);

        tweener.OnComplete(() =>
        {
            // Hides only the items shown for this reward set, hands the messages to the callback,
            // then fades out; a null callback just skips that step.
            for (int i = 0; i < dataLength; i++)
            {
                giftBoxItemList[i].gameObject.SetActive(false);
            }

            if (callback != null)
            {
                callback(flyMessage);
            }
            BackPool();
        });
    }

    #endregion
}
