/*
 * Drives a purchase popup for a timed activity. OnCreate picks title and price strings by system
 * language, builds a fixed pool of five reward items and wires the buttons. OnShow spreads the
 * current rewards over a layout that matches how many there are. The buy button either hands off
 * to third-party payment or starts an SDK purchase guarded by a shared purchasing flag. The popup
 * closes itself after a shrink animation once ActivityMode accepts a recharge-success callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ActivityUICtrl : UGUIUIBase,IEventListener
{

    /// <summary>
    /// Size of the reward-item pool and the largest reward count OnShow can lay out; each layout
    /// array below needs at least as many slots as the count it serves.
    /// </summary>
    public const int MAX_REWARD_MOUNT = 5;
    public const int RECHARGE_TYPE = 12;

    public Image closePanel;
    public Text titleText;
    public Text buyText;
    public Text originalPrice;
    public Text currentPrice;
    public Button buyButton;
    public Button closeButton;
    /// <summary>
    /// Parent slots for each layout: slot i of the array for N rewards holds the i-th reward when
    /// exactly N rewards are shown.
    /// </summary>
    public Transform[] OneTagertPostion;
    public Transform[] TwoTagertPostion;
    public Transform[] ThreeTagertPostion;
    public Transform[] FourTagertPostion;
    public Transform[] FiveTagertPostion;
    public UIAppearAnimation selfAnimation;
    public List<ActivityItem> bothActivityItem=new List<ActivityItem>();

    protected override List<string> FindNames
    {
        get { return new List<string>(); }
    }
    public int EventProority
    {
        get 
        {
            return 0;
        }
    }
    void Start ()
    {
    }

    void Update () { }

    protected override void OnDestroy()
    {
        // Removes the handler added in OnCreate, so the static event no longer calls into this
        // destroyed popup.
        APCallBack.Event_ActicitRechargeSuccess -= Event_ActicitRechargeSuccess;
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        return false;
    }
    protected override void OnCreate () {

        
        APCallBack.Event_ActicitRechargeSuccess += Event_ActicitRechargeSuccess;

        // All three Chinese variants get the CN strings; every other language falls back to EN.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            titleText.text = ActivityMode.instance.TitleNameCN;
            originalPrice.text = ActivityMode.instance.OriginalPriceCN;
            currentPrice.text = ActivityMode.instance.PresentPriceCN;
        }
        else
        {
            titleText.text = ActivityMode.instance.TitleNameEN;
            originalPrice.text = ActivityMode.instance.OriginalPriceEN;
            currentPrice.text = ActivityMode.instance.PresentPriceEN;
        }
 
       

        // The pool is built once per creation, and OnShow only reparents and refills these five
        // items, never adding more.
        for (int i = 0; i < MAX_REWARD_MOUNT; i++)
        {
            ActivityItem mTempItem = (ActivityItem)ResMgr.Instance.Load("PrizeImage", typeof(ActivityItem));
            ActivityItem appichage = GameObject.Instantiate(mTempItem);
            appichage.transform.gameObject.SetActive(false);
            bothActivityItem.Add(appichage);
        }

        buyButton.onClick.AddListener(OnBuyButtonClick);
        closeButton.onClick.AddListener(OnCloseButton);

        buyText.text = TableMgr.GetLanguageValue(292);
    }

    /// <summary>
    /// Every pool item is hidden first, so rewards from an earlier showing don't stay visible.
    /// </summary>
    protected override void OnShow(object param1)
    {
        for (int i = 0; i < MAX_REWARD_MOUNT; i++)
        {
            bothActivityItem[i].transform.gameObject.SetActive(false);
        }

        int bothMount = ActivityMode.instance.rewardDiactory.Count;
        List<KeyValuePair<int, int>> Lists = new List<KeyValuePair<int, int>>();
        // The dictionary is copied to a list so that rewards can be taken by position; their order
        // is whatever the dictionary enumerates.
        foreach (KeyValuePair<int, int> kvp in ActivityMode.instance.rewardDiactory)
        {
            Lists.Add(kvp);
        }
        // Only counts 1 to 5 are laid out; 0 or more than 5 leaves every item hidden.
        // Specification follows the count: 1 gives 1, 2 or 3 give 2, 4 or 5 give 3.
        if (bothMount == 1)
        {
            for (int i = 0; i < bothMount; i++)
            {
                bothActivityItem[i].transform.SetParent(OneTagertPostion[i], false);
                bothActivityItem[i].Key = Lists[i].Key;
                bothActivityItem[i].Mount = Lists[i].Value;
                bothActivityItem[i].Specification = 1;
                bothActivityItem[i].transform.gameObject.SetActive(true);
            }
        }else if(bothMount == 2)
        {
            for (int i = 0; i < bothMount; i++)
            {
                bothActivityItem[i].transform.SetParent(TwoTagertPostion[i], false);
                bothActivityItem[i].Key = Lists[i].Key;
                bothActivityItem[i].Mount = Lists[i].Value;
                bothActivityItem[i].Specification = 2;
                bothActivityItem[i].transform.gameObject.SetActive(true);
            }
        }
        else if (bothMount == 3)
        {
            for (int i = 0; i < bothMount; i++)
            {
                bothActivityItem[i].transform.SetParent(ThreeTagertPostion[i], false);
                bothActivityItem[i].Key = Lists[i].Key;
                bothActivityItem[i].Mount = Lists[i].Value;
                bothActivityItem[i].Specification = 2;
                bothActivityItem[i].transform.gameObject.SetActive(true);
            }
        }
        else if (bothMount == 4)
        {
            for (int i = 0; i < bothMount; i++)
            {
                bothActivityItem[i].transform.SetParent(FourTagertPostion[i], false);
                bothActivityItem[i].Key = Lists[i].Key;
                bothActivityItem[i].Mount = Lists[i].Value;
                bothActivityItem[i].Specification = 3;
                bothActivityItem[i].transform.gameObject.SetActive(true);
            }
        }
        else if (bothMount == 5)
        {
            for (int i = 0; i < bothMount; i++)
            {
                bothActivityItem[i].transform.SetParent(FiveTagertPostion[i], false);
                bothActivityItem[i].Key = Lists[i].Key;
                bothActivityItem[i].Mount = Lists[i].Value;
                bothActivityItem[i].Specification = 3;
                bothActivityItem[i].transform.gameObject.SetActive(true);
            }
        }

        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0);

    }

    public void OnBuyButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);

        // When third-party payment is on and its UI isn't already open, this method registers
        // itself as the callback and goes no further.
        if (ThirdPartyPaymentModel.Instance.PaymentOpen && !UIMgr.Instance.isOpenUI("ThirdPartyPaymentUI"))
        {
            ThirdPartyPaymentModel.Instance.BindBuyFunction(OnBuyButtonClick, PurchaseProductName.ACTIVITY_DIAMOND);
        }
        else
        {
            // The shared flag stops a second purchase from starting while one is under way; this
            // path sets it.
            if (APCallBack.IsPurchasing)
            {
                return;
            }
            APCallBack.IsPurchasing = true;
            TDGAModel.UserDefineEvent(SelfEvent.clickPurchaseButton);
            APCallBack.userPurchaseState = PurchaseState.DEFAULT;
            // Order id made of user id, server timestamp and activity id, e.g. user 42, timestamp
            // 1000, activity 7 gives "ActivityPurchase_42_1000_7".
            string tdgaTmpOrderId = "ActivityPurchase_" + GamePlayerModel.UserData.Id + "_" + GameData.mServerTimestamp + "_" + ActivityMode.instance.ActicityID;
            PlayerProfile.SaveTDGAOrderID(tdgaTmpOrderId);
            int mCurrentNumberSum = 0;
            foreach (KeyValuePair<int, int> kvp in ActivityMode.instance.rewardDiactory)
            {
                mCurrentNumberSum = kvp.Value;
            }
            // Set before the SDK call so that pause timeouts don't trigger reconnects while the
            // store flow is in the foreground.
            NetMgr.Instance.DisablePauseTimeoutReconnect = true;
            SdkToU3d.ActivityPurchase(ActivityMode.instance.ActicityID, GamePlayerModel.UserData.Level.ToString(), string.Empty, "DEFAULT");
        }
    }
    private void Event_ActicitRechargeSuccess(int activityId)
    {
        // The popup closes only when ActivityMode accepts this activity id; otherwise the callback
        // is ignored.
        if (ActivityMode.instance.ActicitRechargeSuccess(activityId))
        {
            Tweener _tweener = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
            // If PlayAnimation returns null, the completion callback is never attached and the UI
            // stays open.
            _tweener?.OnComplete(() =>
            {
                CloseThisUI(null);
            });
        }
    }
    /// <summary>
    /// Same close sequence as the close button, but with the BaseEventData signature used by
    /// event-system triggers.
    /// </summary>
    private void OnClosePanelDown(UnityEngine.EventSystems.BaseEventData eventData)
    {
        SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
        Tweener _tweener = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        _tweener?.OnComplete(() =>
        {
            CloseThisUI(null);
        });
    }
    private void OnCloseButton()
    {
        SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
        Tweener _tweener = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0);
        _tweener?.OnComplete(() =>
        {
            CloseThisUI(null);
        });
    }
    /// <summary>
    /// The argument is ignored; the popup is always hidden by its own UIName.
    /// </summary>
    private void CloseThisUI(GameObject go)
    {
        UIMgr.Instance.HideUI(UIName);
    }
}
