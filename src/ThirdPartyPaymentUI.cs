/*
 * Pops up a panel with one ThirdPartyItem per payment type held by ThirdPartyPaymentModel, for a
 * given product. OnShow calls RefreshUI, which resizes the background, reuses or instantiates
 * items, positions them and has each fill itself, then plays the open animation. isOpen is set
 * only when that animation completes, so closing is ignored until then. A chosen item calls
 * BuyFun: the normal type runs the model's bound callback, and other types start an SDK purchase
 * named by GetProducatName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/*
* 创建时间: 	      2017年02月06日
* 所属功能：	   第三方支付UI
* 备注：n/a	
*主要功能：
*      创建item，播放动画；
*      提供方法
* */
public class ThirdPartyPaymentUI : UGUIUIBase
{
    public const float ADDITIONAL_RATE = 0.2f;//附送钻石比例
    public UIAppearAnimation uiAnimation;
    public GameObject backGround;//背景
    public GameObject itemFather;//item父结点
    public Button maskPanel;//遮罩
    public Button closeButton;//关闭按钮
    public Text titleText;//标题
    public Text closeText;//取消按钮文本
    public Sprite[] purchaseTypeSprite;//0是ios图标，1是android图标，剩下的按照支付类型排序

    public ThirdPartyItem itemPrefab;
    public Sprite goldImage;
    public Sprite diamondImage;
    private bool isOpen;//是否已经打开过



    private PurchaseProductName myProductName;
    /// <summary>
    /// Both arrays are indexed by the number of payment types minus two. Two items sit at -144 and
    /// 155, three at -295, 4 and 303, and four at -415, -134, 147 and 428.
    /// </summary>
    private int[] CELL_SPACEING = { 299, 299, 281 };//item间距

    private int[] CELL_START_X = { -144, -295, -415 };//item开始为止
    public const int IOS_SPRITE_INDEX = 0;//ios图标
    public const int ANDROID_SPRITE_INDEX = 1;//android图标

    public const int RECT_WIDTH_SHORT = 839;//背景长短
    public const int RECT_WIDTH_LONG = 1250;//背景长短
    public const int RECT_HEIGHT = 706;//背景高度

    public const int CELL_Y = -9;//item垂直方向上自己
    private List<ThirdPartyItem> itemList = new List<ThirdPartyItem>();//item列表

    protected override List<string> FindNames
    {
        get
        {
            return new List<string>(0);
        }
    }

    protected override void OnCreate()
    {
        closeButton.onClick.AddListener(CloseThisUI);
        titleText.text = TableMgr.GetLanguageValue(704);//标题
        closeText.text = TableMgr.GetLanguageValue(705);//取消按钮文本
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open", false);
        RefreshUI((PurchaseProductName)param1);
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnUpdate(() =>
        {
            // The mask's alpha follows the background's scale, capped at 0.67058825, so it fades
            // in with the grow animation.
            maskPanel.image.color = new Color(0, 0, 0, Mathf.Clamp(backGround.transform.localScale.x, 0, 0.67058825f));
        }).OnComplete(() =>
        {
            isOpen = true;
        });
    }
    protected override void OnHide(object param1)
    {
        isOpen = false;
    }

    /*
    * 创建时间：      2016年05月3日
    * 功能：       关闭支付界面
    * 参数：无
    * 返回值：  n/a
    * 备注：n/a
    * */
    void CloseThisUI()
    {
        if (!isOpen)
        {
            return;
        }
        // Cleared before the close animation so that further clicks during it return early.
        isOpen = false;
        SoundMgr.Instance.PlayOneShot("UI_close");
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale).OnUpdate(() =>
        {
            maskPanel.image.color = new Color(0, 0, 0, Mathf.Clamp(backGround.transform.localScale.x, 0, 0.67058825f));
        }).OnComplete(() =>
        {
            UIMgr.Instance.HideUI(UIName);
        });

    }
    /*
    * 创建时间：      2016年08月31日
    * 功能：       购买产品的方法
    * 参数：无
    * 返回值：  n/a
    * 备注：n/a
    * */
    public void BuyFun(PurchaseType type)
    {
        if (type == PurchaseType.NormalPay)
        {
            // The normal route resets the purchase state and runs the delegate bound through
            // ThirdPartyPaymentModel.BindBuyFunction.
            APCallBack.userPurchaseState = PurchaseState.DEFAULT;
            ThirdPartyPaymentModel.Instance.BuyFunction();
        }
        else
        {
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;
            APCallBack.userPurchaseState = PurchaseState.PURCHASING;
            // Activity purchases pass the activity ID, while other products pass the enum's
            // integer value. Both send the player level, GetProducatName and the type name.
            if (myProductName == PurchaseProductName.ACTIVITY_DIAMOND)
            {
                SdkToU3d.ActivityPurchase(ActivityMode.instance.ActicityID, GamePlayerModel.UserData.Level.ToString(), GetProducatName(), type.ToString());
            }
            else
            {
                SdkToU3d.Buy((int)myProductName, GamePlayerModel.UserData.Level.ToString(), GetProducatName(), type.ToString());
            }
        }
    }

    public void RefreshUI(PurchaseProductName productName)
    {
        myProductName = productName;
        // The count minus two is clamped below at 0, so one or zero types use the two-item layout.
        int startIndex = Mathf.Clamp(ThirdPartyPaymentModel.Instance.purchaseType.Count - 2, 0, CELL_START_X.Length);
        int lengthIndex = startIndex;
        if (ThirdPartyPaymentModel.Instance.purchaseType.Count == 2)
        {
            backGround.GetComponent<RectTransform>().sizeDelta = new Vector2(RECT_WIDTH_SHORT, RECT_HEIGHT);
        }
        else
        {
            backGround.GetComponent<RectTransform>().sizeDelta = new Vector2(RECT_WIDTH_LONG, RECT_HEIGHT);
        }

        // itemList is indexed in parallel with itemFather's children, so the parent must hold only
        // items created here. Children beyond the type count are hidden, and missing ones are
        // instantiated.
        int countItem = itemFather.transform.childCount;
        //show or hide
        if (countItem >= ThirdPartyPaymentModel.Instance.purchaseType.Count)
        {
            for (int i = 0; i < countItem; i++)
            {
                if (i >= ThirdPartyPaymentModel.Instance.purchaseType.Count)
                {
                    itemFather.transform.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    itemFather.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
        else//if need instance
        {
            for (int i = countItem; i < ThirdPartyPaymentModel.Instance.purchaseType.Count; i++)
            {
                ThirdPartyItem item = GameObject.Instantiate<ThirdPartyItem>(itemPrefab);
                item.transform.SetParent(itemFather.transform, false);
                item.transform.localScale = Vector3.one;
                itemList.Add(item);
                // Each new item is subscribed once, at creation, so reused items are not
                // subscribed twice.
                item.Event_BuyFunction += BuyFun;
            }
        }
        //refresh
        for (int i = 0; i < ThirdPartyPaymentModel.Instance.purchaseType.Count; i++)
        {
            itemList[i].transform.localPosition = new Vector3(CELL_START_X[startIndex] + CELL_SPACEING[lengthIndex] * i, CELL_Y, 0);
            itemList[i].productImage.sprite = ReturnPurchaseIcon(ThirdPartyPaymentModel.Instance.purchaseType[i]);
            itemList[i].productImage.SetNativeSize();
            // Products 0 to 5 show the gold icon on the first line. The activity shows diamond
            // then gold, and other products show diamond.
            if ((int)productName <= 5)
            {
                itemList[i].describeTextFirst.mySprite = goldImage;
            }
            else if (productName == PurchaseProductName.ACTIVITY_DIAMOND)
            {
                itemList[i].describeTextFirst.mySprite = diamondImage;
                itemList[i].describeTextSecond.mySprite = goldImage;
            }
            else
            {
                itemList[i].describeTextFirst.mySprite = diamondImage;
            }
            itemList[i].describeTextFirst.posY = -5;
            // Sprites are assigned before InitUI because InitUI copies them onto the icon images.
            itemList[i].InitUI(myProductName, ThirdPartyPaymentModel.Instance.purchaseType[i]);
        }
    }
    /*
   * 创建时间：      2016年12月08日
   * 功能：    返回支付方式对应图标
   * 参数：      支付方式type
   * 返回值：  n/a
   * 备注：n/a
   * */
    public Sprite ReturnPurchaseIcon(PurchaseType type)
    {
        if (type == PurchaseType.NormalPay)
        {
            // Normal pay uses the Android icon. Every other type indexes purchaseTypeSprite by its
            // enum value, so the array must follow PurchaseType order.
            return purchaseTypeSprite[ANDROID_SPRITE_INDEX];
        }
        else
        {
            return purchaseTypeSprite[(int)type];
        }
    }

    /*
  * 创建时间：      2016年12月08日
  * 功能：    返回支付产品字段
  * 参数：      无
  * 返回值：  n/a
  * 备注：n/a
  * */
    public string GetProducatName()
    {
        if (myProductName == PurchaseProductName.ACTIVITY_DIAMOND)
        {
            string str = ActivityMode.instance.TitleNameEN.Replace(" ", "");
            return str;
        }

        int indexRow = (int)myProductName / 6;
        int indexCol = (int)myProductName % 6;
        int temp = 0;
        // The name includes the 20 percent bonus, truncated: a price of 500 gives "600Coins" for
        // products 0 to 5 and "600Diamonds" otherwise.
        temp = APCallBack.Instance.myPurchaseVirtualPrice[indexRow * 6 + indexCol];
        temp += (int)(temp * ADDITIONAL_RATE);
        if ((int)myProductName <= 5)
        {
            return temp + "Coins";
        }
        else
        {
            return temp + "Diamonds";
        }
    }
}
