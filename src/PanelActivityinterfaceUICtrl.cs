/*
 * Runs the activity panel: a currency counter, a one-time diamond purchase and three activity
 * entries that spend currency, open the shop or open an order screen. Named children found by the
 * base class are matched by their position in mFindNames and bound to fields or click handlers.
 * Awake attaches the panel to UIEventManger for three event ids. OnShow asks for fresh data, and
 * HandleEvent then receives the shared ActivityinterfaceClass from ActivityinterfaceSystem and
 * redraws the counter and the buy state. Clicks send events through PlayerDate, and their results
 * come back through the same HandleEvent path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelActivityinterfaceUICtrl : UGUIUIBase,IEventListener
{
	public static PanelActivityinterfaceUICtrl instance;

    private FindComponent mCurrentBothMountText;
    private FindComponent mBuyOverNameText;
    private FindComponent mBuyContent;
    private FindComponent mBuyGetDiamondText;
	private FindComponent mNeedPriceText;

    public UIAppearAnimation SelfAnimation;
    private Animator SelfAnimator;
    public List<string> mFindNames;
    public List<Activityinterface> CurrentBothActivity;
    private ActivityinterfaceClass CurrentDater;


    /// <summary>
    /// The order of these names is significant, because OnUGUIComponentInit identifies each child
    /// by its index in this list.
    /// </summary>
    public PanelActivityinterfaceUICtrl ()
    {
        List<string> name = new List<string>();
        name.Add("ZheZhao");
        name.Add("Panel");
        name.Add("CurrentBothMountText");
        name.Add("CloseThisUI");
        name.Add("BuyThisUIIcon");
        name.Add("BuyOverNameText");
        name.Add("BuyContent");
        name.Add("BuyGetDiamondText");
		name.Add("NeedPriceText");
        name.Add("PlayerScrollView");
        name.Add("BuyThisUIIconOne");
        name.Add("BuyThisUIIconTwo");
        name.Add("BuyThisUIIconThree");
        mFindNames = name;
        CurrentBothActivity = new List<Activityinterface>();
    }

	/// <summary>
	/// Index 0 ("ZheZhao") matches but does nothing, and index 9 ("PlayerScrollView") has no
	/// branch, so both get no binding here.
	/// </summary>
	protected override void OnUGUIComponentInit (FindComponent com){
		if (com.CacheGameobject.name == mFindNames[0])
		{

		}else if (com.CacheGameobject.name == mFindNames[1])
		{
			com.GetListener().onDown = OnPanelDown;
		}
		else if (com.CacheGameobject.name == mFindNames[2])
		{
			mCurrentBothMountText = com;
		}
		else if (com.CacheGameobject.name == mFindNames[3])
		{
			com.GetListener().onClick = OnCloseThisUIClick;
		}
		else if (com.CacheGameobject.name == mFindNames[4])
		{
			com.GetListener().onClick = OnBuyThisUIIconClick;
		}
		else if (com.CacheGameobject.name == mFindNames[5])
		{
			mBuyOverNameText = com;
		}
		else if (com.CacheGameobject.name == mFindNames[6])
		{
			mBuyContent = com;
		}
		else if (com.CacheGameobject.name == mFindNames[7])
		{
			mBuyGetDiamondText = com;
		}
		else if (com.CacheGameobject.name == mFindNames[8])
		{
            mNeedPriceText = com;
		}
        else if (com.CacheGameobject.name == mFindNames[10])
        {
            com.GetListener().onClick = OnActivityOneClick;
        }
        else if (com.CacheGameobject.name == mFindNames[11])
        {
            com.GetListener().onClick = OnActivityTwoClick;
        }
        else if (com.CacheGameobject.name == mFindNames[12])
        {
            com.GetListener().onClick = OnActivityThreeClick;
        }
    }
    protected override List<string> FindNames
    {
        get {
            return mFindNames;
        }
    }
    protected override void OnCreate ()
    {
        SelfAnimation = GetComponent<UIAppearAnimation>();

    }

    protected override void OnShow (object param1)
    {
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0);
		// When ActivityinterfaceSystem handles this id, it resends its state object through
		// UIEventManger, which reaches HandleEvent below and fills CurrentBothActivity and
		// CurrentDater.
		PlayerDate.Instance.SendEvent (EventDefine.ACTIVITY_DATE_UPDATE, null, null);
    }

    protected override void OnHide (object param1)
    {
    }
    public void Awake()
    {  
        instance = this;
        UIEventManger.Instance.AttachEventNode(this);
        // The same three ids that ActivityinterfaceSystem relays; 150 carries counter increments.
        AttachEventListener(new ushort[] { EventDefine.ACTIVITY_DATE_UPDATE, EventDefine.ACTIVITY_BUY_DATE_UPDATE, 150 }, this);
    }


    protected override void OnDestroy ()
    {
		DetachEventListener (new ushort[1]{ EventDefine.ACTIVITY_DATE_UPDATE },this);
		DetachEventListener (new ushort[1]{ EventDefine.ACTIVITY_BUY_DATE_UPDATE },this);
		DetachEventListener (new ushort[1]{ 150 },this);
		// Checked because UIEventManger may already be destroyed when this panel is torn down.
		if(UIEventManger.Instance)
			UIEventManger.Instance.DetachEventNode (this);
    }
    public void OnPublicClick(GameObject go)
    {

    }
    private void OnPublicPress(GameObject go, bool state)
    {

    }
    private void CloseThisUI(GameObject go)
    {
        UIMgr.Instance.HideUI(UIName);
    }
   
    private void OnPanelDown(GameObject go)
    {
        SoundMgr.Instance.PlaySound("UI_close",false);
        Tweener mTweener = SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        mTweener?.OnComplete(() =>
        {
            CloseThisUI(go);
        });
    }
    /// <summary>
    ///  关闭界面
    /// </summary>
    /// <param name="go"></param>
    private void OnCloseThisUIClick(GameObject go)
    {
        SoundMgr.Instance.PlaySound("UI_close",false);
        Tweener mTweener = SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        mTweener?.OnComplete(() =>
        {
            CloseThisUI(go);
        });
    }

    /// <summary>
    /// Needs CurrentBothActivity filled by an ACTIVITY_DATE_UPDATE first. With currency 30 and
    /// price 20, it deducts 20 and sends 150 with index 0, which adds one to counter 0. With
    /// currency 5 and price 20, it sends event 92 with [150031, 5, 20, 15] instead, the last value
    /// being the shortfall.
    /// </summary>
    private void OnActivityOneClick(GameObject go)
    {
        SoundMgr.Instance.PlaySound("UI_tap", false);
        if(GamePlayerModel.UserData.ActivityCurrency >= CurrentBothActivity[0].Price)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.activityMonetary, -CurrentBothActivity[0].Price, Vector3.zero);
            PlayerDate.Instance.SendEvent(150, 0, null);
        }else
        {
            List<int> _strList = new List<int>();
            _strList.Add(150031);
            _strList.Add(GamePlayerModel.UserData.ActivityCurrency);
            _strList.Add(CurrentBothActivity[0].Price);
            _strList.Add(CurrentBothActivity[0].Price - GamePlayerModel.UserData.ActivityCurrency);
            infoStruct _struck = new infoStruct(_strList, 2, transform);
            UIEventManger.Instance.SendEvent(92, _struck, 0);
        }
    }
    private void OnActivityTwoClick (GameObject go)
    {
        SoundMgr.Instance.PlaySound ("UI_tap",false);

        // The shop opens at once while this panel is still shrinking; the panel is hidden only
        // when the tween completes.
        PanelTheShopUICtrl.Instance.isJump = false;
        Tweener mTweener = SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        mTweener?.OnComplete(() =>
        {
            CloseThisUI(go);
        });
        UIMgr.Instance.ShowUI<PanelTheShopUICtrl>("PanelTheShopUICtrl", false);
    }
    private void OnActivityThreeClick(GameObject go)
    {
        SoundMgr.Instance.PlaySound("UI_tap", false);
        
        Tweener mTweener = SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        mTweener?.OnComplete(() =>
        {
            CloseThisUI(go);
        });
        PrimaryOrderUICtrl mPrimaryOrderUICtrl = UIMgr.Instance.ShowUI<PrimaryOrderUICtrl>("PrimaryOrderUI");
        mPrimaryOrderUICtrl.Initialize(1, true);
    }

	private void OnBuyThisUIIconClick (GameObject go)
	{
		SoundMgr.Instance.PlaySound ("UI_tap",false);
		// Acts only while the state says not bought, so a second click after buying does nothing.
		if (!ActivityinterfaceSystem.instance.BothDater.IsBuy)
        {
            if (ThirdPartyPaymentModel.Instance.PaymentOpen && !UIMgr.Instance.isOpenUI("ThirdPartyPaymentUI"))
            {
                // The lambda captures go, so the retry goes through this same path with the same
                // object.
                ThirdPartyPaymentModel.Instance.BindBuyFunction(() => { OnBuyThisUIIconClick(go); }, PurchaseProductName.CHEST_DIAMOND);
                return;
            }
            List<InPurchasingTable> mThirdPartyProductInfo = TableMgr.Instance.GetPurchasingDataInfoByType(3);
            // Grants the item count of the first type-3 purchasing entry, the same entry
            // RefreshBuyState shows as amount and price. The grant is made before the event below
            // marks the state as bought.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, mThirdPartyProductInfo[0].itemNumber, go.transform.position);
            PlayerDate.Instance.SendEvent(EventDefine.ACTIVITY_BUY_DATE_UPDATE, null, null);
        }
    }

    /// <summary>
    /// Needs CurrentDater set by an earlier event. The background is the Image on the parent of the
    /// sold-out text, so both states switch the same sprite.
    /// </summary>
    private void RefreshBuyState()
    {
        Image buyBackground = mBuyOverNameText.transform.parent.GetComponent<Image>();
        if (CurrentDater.IsBuy)
        {
            mBuyOverNameText.gameObject.SetActive(true);
            mBuyContent.gameObject.SetActive(false);
            mBuyOverNameText.SetTextCtx(TableMgr.GetLanguageValue(531));
            buyBackground.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Halloween_diamond_black");
        }
        else
        {
            mBuyOverNameText.gameObject.SetActive(false);
            mBuyContent.gameObject.SetActive(true);
            List<InPurchasingTable> mProductInfo = TableMgr.Instance.GetPurchasingDataInfoByType(3);
            mBuyGetDiamondText.SetTextCtx("x" + mProductInfo[0].itemNumber);
            mNeedPriceText.SetTextCtx("$" + mProductInfo[0].price);
            buyBackground.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Halloween_diamond");
        }
    }

    public bool HandleEvent (int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case EventDefine.ACTIVITY_DATE_UPDATE:
                CurrentBothActivity = TableMgr.Instance.GetActivityList();
                CurrentDater = (ActivityinterfaceClass)param1;
                mCurrentBothMountText.SetTextCtx(GamePlayerModel.UserData.ActivityCurrency.ToString());
                RefreshBuyState();
                break;
            case EventDefine.ACTIVITY_BUY_DATE_UPDATE:
                // A buy update changes only the buy display; the activity list and the currency
                // text keep their previous values.
                CurrentDater = (ActivityinterfaceClass)param1;
                RefreshBuyState();
                break;
            case 150:
                // A counter update refreshes the list and currency text but leaves the buy display
                // untouched.
                CurrentBothActivity = TableMgr.Instance.GetActivityList();
                CurrentDater = (ActivityinterfaceClass)param1;
                mCurrentBothMountText.SetTextCtx(GamePlayerModel.UserData.ActivityCurrency.ToString());
                break;
            default:
                break;
        }
        return false;
    }

    public int EventProority
    {
        get
        {
            return 0;
        }
    }
}
