/*
 * Drives one shop button. The button reads its category from its grandparent's sibling index and
 * its slot from its own sibling index, then fills count, price and bonus labels from that
 * category's purchasing rows. Category 2 items are set up through initValue and paid through the
 * static delegate. Other categories start a store purchase through the SDK, or hand off to a
 * third-party payment UI first. Both RefreshUI and buyStuff build the product number as buyType *
 * 6 + index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyBtn : MonoBehaviour
{
    public const int BUY_GOLD = 0;
    public const int BUY_DIAMAND = 1;
    public const int BUY_SPECIAL_STUFF = 2;
    /// <summary>
    /// Raised by buyStuff only for category 2 buttons, with the price, the heart icon's world
    /// position, the product name and the product image's world position; if nothing is subscribed,
    /// the tap only plays the sound.
    /// </summary>
    public static System.Action<int, Vector3, string, Vector3> Delegate_FriendshipPointBuyProduct;
    GameObject hotestBackgroundObject;
    GameObject extraObject;
    Text extraDescriptionText;
    Text extraNumberText;
    Text hotestBackgroundText;

    private Text countText;
    private Text priceText;
    private int buyType;
    public int index;
    private Image productImage;
    private int productPrice;
    private string productName;
	
    /// <summary>
    /// Purchasing rows for this button's category, read with index as the row number.
    /// </summary>
    List<InPurchasingTable> tmpP;
    // Use this for initialization
    void Start()
	{
        RefreshUI();
	}
    void RefrshExtra()
	{
        // Child objects are looked up once, for non-special categories only; later calls reuse the
        // cached references.
        if (buyType != 2 && hotestBackgroundObject == null)
		{
			hotestBackgroundObject = transform.Find("hotestBackGround").gameObject;
			extraObject = transform.Find("Extra").gameObject;
			extraDescriptionText = extraObject.transform.Find("Text").GetComponent<Text>();
			extraNumberText = extraObject.transform.Find("GiftText").GetComponent<Text>();
			hotestBackgroundText = hotestBackgroundObject.transform.Find("Text").GetComponent<Text>();
        }

        if (hotestBackgroundObject != null)
		{
			// Slot 0 hides both badges, slots 1, 2 and 4 show only the bonus badge, and slots 3
			// and 5 also show the highlight badge with their own text; other slots keep their
			// current state.
			switch (index)
			{
				case 0:
					hotestBackgroundObject.SetActive(false);
					extraObject.SetActive(false);
					break;
				case 1:
					hotestBackgroundObject.SetActive(false);
					extraObject.SetActive(true);
					break;
				case 2:
					hotestBackgroundObject.SetActive(false);
					extraObject.SetActive(true);
					break;
				case 3:
					hotestBackgroundObject.SetActive(true);
					extraObject.SetActive(true);
					hotestBackgroundText.text = TableMgr.GetLanguageValue(708);
					break;
				case 4:
					hotestBackgroundObject.SetActive(false);
					extraObject.SetActive(true);
					break;
				case 5:
					hotestBackgroundObject.SetActive(true);
					extraObject.SetActive(true);
					hotestBackgroundText.text = TableMgr.GetLanguageValue(709);
					break;
				default: break;
			}

			extraDescriptionText.text = TableMgr.GetLanguageValue(707);
        }
    }
	public void RefreshUI()
    {
        // Placement in the hierarchy picks the table: a grandparent at sibling index 1 gives
        // buyType 1 and requests type 2 rows.
        buyType = transform.parent.parent.GetSiblingIndex(); 
        tmpP = TableMgr.Instance.GetPurchasingDataInfoByType(buyType + 1);
        index = transform.GetSiblingIndex();

        RefrshExtra();


        if (buyType != 2)
        {
            countText = transform.GetChild(1).GetChild(0).GetComponent<Text>();
            priceText = transform.GetChild(2).GetChild(0).GetComponent<Text>();
            countText.text = "x" + tmpP[index].actualNumber;

            if (buyType != 2)
            {
                if (index != 0)
                {
                    // Slot 0 has its bonus badge hidden, so it gets no bonus number.
                    extraNumberText.text = tmpP[index].extraNumber.ToString();
                }

            }

            // The table price text is shown first and is replaced below when the store reports a
            // positive real price.
            priceText.text = TableMgr.GetLanguageValue(tmpP[index].price);

            // Flat product number: buyType 1, slot 3 gives 1 * 6 + 3 = 9.
            if(APCallBack.Instance.myPurchaseRealPrice[buyType * 6 + index] > 0)
            priceText.text = APCallBack.Instance.myPurchaseRealPrice[buyType * 6 + index] + " " + APCallBack.Instance.currencyCode;
        }

    }

    public void initValue(string s, int priceIndex, int tpye,Transform mTrans)
    {
        productPrice = priceIndex;
        productName = s;
        buyType = tpye;

        index = transform.GetSiblingIndex();

        // Child lookups run once, because countText is only null before the first call.
        if (buyType == 2 && countText == null )
        {
            productImage = transform.GetChild(0).GetComponent<Image>();
            countText = transform.GetChild(1).GetComponent<Text>();
            priceText = transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>();

            countText.text = "x1";
        }


        productImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(s);

        productImage.SetNativeSize();

        priceText.text = priceIndex.ToString();

    }

    public void buyStuff()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");

        if (buyType == 2)
        {
			if (Delegate_FriendshipPointBuyProduct != null)
			{
				Vector3 friendShipPointTrans = transform.Find("friendBtn/friendHeart").transform.position;
				Vector3 productImageTrans = productImage.transform.position;
				Delegate_FriendshipPointBuyProduct(productPrice, friendShipPointTrans, productName, productImageTrans);
			}
        }
        else
        {
            int i = buyType * 6 + index;
            
            // While third-party payment is open and its UI is not showing, buyStuff registers
            // itself as the callback and stops; the later call, made with that UI open, goes on to
            // the store purchase.
            if (ThirdPartyPaymentModel.Instance.PaymentOpen && !UIMgr.Instance.isOpenUI("ThirdPartyPaymentUI"))
            {
                ThirdPartyPaymentModel.Instance.BindBuyFunction(buyStuff, (PurchaseProductName)i);
                return;
            }
            
            // The order id combines user id, server timestamp and product number, and is saved
            // before the in-progress check.
            string OrderID = string.Format("Order_{0}_{1}_{2}", GamePlayerModel.UserData.Id, GameData.mServerTimestamp, i);
            PlayerProfile.SaveTDGAOrderID(OrderID);


            // Only one purchase runs at a time; further taps return until IsPurchasing is cleared.
            if(APCallBack.IsPurchasing)
            {
                return;
            }
            APCallBack.userPurchaseState = PurchaseState.DEFAULT;
            APCallBack.IsPurchasing = true;
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;
            // The analytics charge request reports a virtual amount of 0 for category 0 and the
            // stored virtual price for other categories.
            TDGAModel.OnChargeRequest(OrderID, tmpP[index].shuoming, APCallBack.Instance.myPurchaseRealPrice[i], buyType == 0 ? 0 : APCallBack.Instance.myPurchaseVirtualPrice[i]);
            SdkToU3d.Buy(i, GamePlayerModel.UserData.Level.ToString(), string.Empty, "DEFAULT");
        }
    }
}
