/*
 * Runs the daily login reward panel. OnShow reads today's entry from DailyRewardModel.rewardList
 * at currentDay and fills the day boxes. Claiming goes through GetRewardAnimation, which hands the
 * reward to DailyRewardModel.GainTodayReward, shrinks and closes the panel, and from day 5 on also
 * opens the gift box panel. The video button plays an ad and then asks the server for a doubled
 * reward before claiming. TodayGet and isDouble carry the server result from the video path into
 * the claim path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALREREL;
using DG.Tweening;

public class DailyRewardUICtrl : UGUIUIBase
{

    /// <summary>
    /// Static, so it is shared by every instance and refilled from mgot and two of its children in
    /// OnCreate.
    /// </summary>
    public static Sprite[] ThreeSprite = new Sprite[3];
    public Image todayRewardImage;
    public Text todayRewardText;
    public Text titleText;
    public Text TodayText;
    public GameObject mgot;
    public Button getDailyrewardButton;
    public Button LookVideoButton;
    public UIAppearAnimation selfAniation;
    public DailyRewardBox[] bothRewardData;
    private bool isDouble = false;
    /// <summary>
    /// Key is the reward product id and Value the amount; the video response replaces both.
    /// </summary>
    private KeyValuePair<int, int> TodayGet = new KeyValuePair<int, int>();
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The children "today" and "today/willget" must exist under mgot, otherwise Find returns null
    /// and the sprite lookup throws.
    /// </summary>
    protected override void OnCreate()
    {
        selfAniation = gameObject.GetComponent<UIAppearAnimation>();
        titleText.text = TableMgr.GetLanguageValue(150);
        TodayText.text = TableMgr.GetLanguageValue(151);
        ThreeSprite[2] = mgot.GetComponent<Image>().sprite;
        ThreeSprite[1] = mgot.transform.Find("today").GetComponent<Image>().sprite;
        ThreeSprite[0] = mgot.transform.Find("today/willget").GetComponent<Image>().sprite;
        getDailyrewardButton.onClick.AddListener(GetDailyrewardButtonClick);
        LookVideoButton.onClick.AddListener(DailyRewardLookVideo);
    }

    protected override void OnShow(object param1)
    {
        base.OnShow(param1);
        DailyRewardBoxData tomorrow = DailyRewardModel.rewardList[DailyRewardModel.currentDay];
        TodayGet = new KeyValuePair<int, int>(tomorrow.RewardId, tomorrow.Rewardmount);
        selfAniation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null);
        for (int i = 0; i < bothRewardData.Length; i++)
        {
            // Box i shows entry i + 1, so five boxes show entries 1 through 5.
            bothRewardData[i].SelfData = DailyRewardModel.rewardList[i + 1];
        }
        DailyRewardBoxData longtered = DailyRewardModel.rewardList[DailyRewardModel.currentDay];
        todayRewardText.text = "x" + longtered.Rewardmount.ToString();
        // Below day 5 the reward's own icon and amount are shown. From day 5 on the text is forced
        // to x1 and the icon named "150018" is used, whatever the entry holds.
        if (DailyRewardModel.currentDay < 5)
        {
            todayRewardImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(longtered.RewardId.ToString());
            todayRewardImage.SetNativeSize();
        }
        else
        {
            todayRewardText.text = "x1";
            todayRewardImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150018");
            todayRewardImage.SetNativeSize();
        }
    }
    protected override void OnUGUIComponentInit(FindComponent com)
    {
    }

    protected override List<string> FindNames
    {
        get { return new List<string>(); }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetDailyrewardButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        GetRewardAnimation();
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetRewardAnimation()
    {
        // The reward is granted first, with the current isDouble, before any animation runs.
        DailyRewardModel.GainTodayReward(this.transform, this.transform.position, isDouble);
        if (DailyRewardModel.currentDay < 5)
        {
            if (TodayGet.Key == 150018)//判断今日领取获得的是不是宝箱
            {
                var chestBox = TableMgr.Instance.randomchestById(150018); //获取能开出来的道具id

                // Both outcomes end the same way, shrinking the panel and closing it after the
                // animation; the chest lookup only changes which branch returns.
                if (chestBox.Key != 150016 && chestBox.Key != 150017)
                {
                    // If PlayAnimation returns null, no close callback is attached and the panel
                    // is not hidden here.
                    var listScale = selfAniation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null);
                    if (listScale != null)
                    {
                        listScale.OnComplete(() =>
                        {
                            CloseThisUI(null);
                        });
                    }
                    return;
                }
            }
            var list = selfAniation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null);
            if (list != null)
            {
                list.OnComplete(() =>
                {
                    CloseThisUI(null);
                });
            }
        }
        else
        {
            var list = selfAniation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null);
            if (list != null)
            {
                list.OnComplete(() =>
                {
                    CloseThisUI(null);
                });
            }
            string[] idArray;
            int[] numArray;
            // isDouble is cleared so a later claim is single. The id and amount are listed twice,
            // giving the gift box two entries that GiftBoxCallBack spreads apart.
            if (isDouble)
            {
                isDouble = false;
                idArray = new string[] { TodayGet.Key.ToString(), TodayGet.Key.ToString() };
                numArray = new int[] { TodayGet.Value, TodayGet.Value };
            }
            else
            {
                idArray = new string[] { TodayGet.Key.ToString() };
                numArray = new int[] { TodayGet.Value };
            }


            // Default data is applied first. Then a pooled gift box panel is initialised with the
            // same arrays and GiftBoxCallBack.
            PanelGiftBoxUICtrl.DefaultChangeData(idArray, numArray);
            PanelGiftBoxUICtrl boxUi = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>();
            boxUi.InitData(idArray, numArray, GiftBoxCallBack);
        }

    }

    public void DailyRewardLookVideo()
    {
        GameSystem.ShowUnityVideo(LookVideoCallBack);
    }

    /// <summary>
    /// After the ad, counts one watch-video daily task and logs an analytics event. It then sends
    /// message 773 with no payload, and the reply goes to RequestDailyRewardData.
    /// </summary>
    public void LookVideoCallBack(string comeData)
    {
        DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.WATCH_VIDEO, 1);
        TDGAModel.UserDefineEvent(SelfEvent.watchVideoAtLoadUI);
        NetMgr.Instance.Send(773, null, RequestDailyRewardData);
    }

    /// <summary>
    /// On failure nothing happens and no reward is claimed. On success, a server amount of 30 is
    /// written into today's entry as 60, and the claim runs with isDouble set.
    /// </summary>
    public void RequestDailyRewardData(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            Server_response_double_daily_reward back = (Server_response_double_daily_reward)data;
            TodayGet = new KeyValuePair<int, int>((int)back.product_id, (int)back.product_num);
            isDouble = true;
            var todayReward = DailyRewardModel.rewardList[DailyRewardModel.currentDay];
            todayReward.RewardId = (int)back.product_id;
            todayReward.Rewardmount = (int)back.product_num * 2;
            GetRewardAnimation();
        }
    }



    /// <summary>
    /// When two icons fly, their start points are shifted 0.5 right and 0.5 left so they do not
    /// overlap.
    /// </summary>
    private void GiftBoxCallBack(TipFlyMessage[] flyMessages)
    {
        if (flyMessages.Length > 1)
        {
            flyMessages[0].startPosition = flyMessages[0].startPosition + new Vector3(0.5f, 0, 0);
            flyMessages[1].startPosition = flyMessages[1].startPosition + new Vector3(-0.5f, 0, 0);
        }
        PanelGiftBoxUICtrl.DefaultCallBack(flyMessages);
    }
    /// <summary>
    /// The panel is hidden first, so the check sees the UI now on top. The tutorial check runs only
    /// when that is PanelInfoFloatUICtrl; the daily task panel is shown in either case.
    /// </summary>
    void CloseThisUI(GameObject go)
    {
            UIMgr.Instance.HideUI(UIName);
            if (UIMgr.Instance.GetCurrentOpenedUI().UIName == "PanelInfoFloatUICtrl")
            {
                TutorialUICtrl.Instance.CheckToShowTutorial();
            }
            DailyTaskDataModel.ShowDailyTaskUI();
    }
}
