/*
 * Runs a casino popup with two games, a prize wheel and a three-reel slot machine, reached from a
 * menu panel that slides aside when a game is chosen. A play first tries a free turn, then one of
 * item 150014, and otherwise asks for a diamond purchase through UI event 78. A confirming event
 * 79 sends the diamond request. The server response drives a wheel or reel animation, and the
 * prize is granted when that animation ends. isNetRequesting and mArrow.isStart act as busy flags
 * that block new plays, closing and going back until the animation sequence finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using Spine.Unity;
using Spine;
using UnityEngine.UI;

public class PanelCasinoCtrl : UGUIUIBase, IEventListener
{
    /// <summary>
    /// 150016 rewards are shown with this sprite name instead of their id string, both on the reels
    /// and in GetSlotMachineIndex, so the two must stay in step.
    /// </summary>
    private const string GOLD_SPRITE_NAME = "Game_gold_icon";

    public SkeletonGraphic mySlotSkele;

    /// <summary>
    /// Three slot reels, each expected to hold 12 SlotMachineItem children; the scrollObj branch of
    /// OnUGUIComponentInit reads them into rollRewardImage.
    /// </summary>
    public BigRotatePanel[] mthreeScrollObj = new BigRotatePanel[3];
    /// <summary>
    /// Start-up rotation tweens from StartSlotRotation, one per reel, kept so StopSlotRotation can
    /// kill them.
    /// </summary>
    public Tweener[] mtweenerObj = new Tweener[3];
    /// <summary>
    /// Per-reel flag that lets Update apply the slow idle drift; it is set when a reel's start
    /// tween completes and cleared by StopSlotRotation.
    /// </summary>
    public bool[] defaultState = new bool[3];

    public Tweener uItweener;

    public GameObject rawardMoveImage;
    public Image rawardImage;
    public Text slotRewardText;

    public Sequence mySequence;

    public GameObject tipFlyGame;
    public Image tipFlyImage;
    public Text tipFlyText;

    public AnimationCurve mySlotCurve;

    public GameObject[] threeLightQuan;
    public Tweener[] tweenerThreeLightQuan = new Tweener[3];

    public Button backButton;

    public GameObject rwardZheZhaoImage;
    public GameObject rwardLizi;

    FindComponent mMask;
    FindComponent mcostCount;
    FindComponent mBtn;
    FindComponent mCost;
    FindComponent mgreen;
    FindComponent mstartText;

    BigRotatePanel mRotateObj;
    Arrow mArrow;

    FindComponent mgame1Text;
    FindComponent mgame2Text;
    FindComponent mmoreText;

    Text freeText;
    Image freeImage;

    /// <summary>
    /// Index 0 and 1 are the wheel and slot game panels, matching the sibling index of the two game
    /// buttons; index 2 is the menu panel.
    /// </summary>
    GameObject[] threePanel = new GameObject[3];

    /// <summary>
    /// Set when a play request is sent and cleared only on request failure or when the spin
    /// animation finishes, so PlayeGame ignores clicks in between.
    /// </summary>
    bool isNetRequesting;
    UIAppearAnimation UIaa;
    /// <summary>
    /// True only between the end of the opening animation and the end of the closing one;
    /// CloseThisUI does nothing visual while it is false.
    /// </summary>
    bool isOpen = false;

    /// <summary>
    /// Sibling index of the last chosen game button: 0 selects the wheel, 1 the slot machine.
    /// </summary>
    int gameIndex;

    CasinoStruct myCasino;

    /// <summary>
    /// Wheel slots: entry i is child i+1 of the RotateObj, holding the reward sprite and its count
    /// text.
    /// </summary>
    Image[] rewardImage = new Image[12];
    Text[] rewardText = new Text[12];

    /// <summary>
    /// All reel cells in one array; reel r, cell j sits at r * 12 + j, so the second and third
    /// reels start at 12 and 24.
    /// </summary>
    SlotMachineItem[] rollRewardImage = new SlotMachineItem[36];

    /// <summary>
    /// Reward count per reel cell index, filled in OnShow from the scroll reward list and read when
    /// a slot win is granted.
    /// </summary>
    int[] rollRewardCount = new int[12];

    LightCtr myLight;

    /// <summary>
    /// Press-highlight overlays for the two game buttons, indexed by the button's sibling index.
    /// </summary>
    Image[] twoMask = new Image[2];

    /// <summary>
    /// Blocks enterGame while a panel slide is running; OnHide clears it.
    /// </summary>
    bool isEnter = false;

    APItemModelStruct aDater = new APItemModelStruct();

    /// <summary>
    /// Index into myCasino.mscrollData.rewardList of the won item id, saved when the reels stop and
    /// read by Action_GetReward.
    /// </summary>
    private int slotRewardIndex;
    /// <summary>
    /// Index into rollRewardCount for the won amount, saved together with slotRewardIndex.
    /// </summary>
    private int slotRewardcount;

    /// <summary>
    /// The order matters: OnUGUIComponentInit identifies each component by comparing its object
    /// name against a fixed index in this list.
    /// </summary>
    public List<string> mFindNames = new List<string> {
        "Mask",
        "Cost",
        "costCount",
        "Close",
        "Btn",
        "green",
        "startText",
        "RotateObj",
        "arrow",
        "scrollObj",
        "game1Text",
        "game2Text",
        "moreText",
        "p0",
        "p1",
        "p2",
        "game1",
        "game2",
        "FreeText",
        "freeImage",
        "bottomInside",
        "light",
        "maskGame1",
        "maskGame2"
    };

    /// <summary>
    /// Called once for each found component; the branch is picked by the object's name. Buttons get
    /// click or press handlers, and containers are unpacked into the slot arrays.
    /// </summary>
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        UIaa = GetComponent<UIAppearAnimation>();

        if (com.CacheGameobject.name == mFindNames[0])
        {
            mMask = com;
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[1])
        {
            mCost = com;
        }
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            mcostCount = com;
        }
        else if (com.CacheGameobject.name == mFindNames[3])
        {
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[4])
        {
            mBtn = com;
        }
        else if (com.CacheGameobject.name == mFindNames[5])
        {
            mgreen = com;
            mgreen.GetListener().onClick = PlayeGame;
        }
        else if (com.CacheGameobject.name == mFindNames[6])
        {
            mstartText = com;
        }
        else if (com.CacheGameobject.name == mFindNames[7])
        {
            mRotateObj = com.GetComponent<BigRotatePanel>();
            // Child 0 is skipped, so child i fills slot i - 1; with 12 slots the RotateObj holds
            // 13 children.
            for (int i = 1; i < mRotateObj.transform.childCount; i++)
            {
                rewardImage[i - 1] = mRotateObj.transform.GetChild(i).GetComponent<Image>();
                rewardText[i - 1] = mRotateObj.transform.GetChild(i).GetChild(0).GetComponent<Text>();
            }
        }
        else if (com.CacheGameobject.name == mFindNames[8])
        {
            mArrow = com.GetComponent<Arrow>();
        }
        else if (com.CacheGameobject.name == mFindNames[9])
        {
            // Reels come from the public mthreeScrollObj array, not from the found component
            // itself; reel i, child j lands at i * 12 + j.
            for (int i = 0; i < mthreeScrollObj.Length; i++)
            {
                for (int j = 0; j < mthreeScrollObj[i].transform.childCount; j++)
                {
                    rollRewardImage[i * 12 + j] = mthreeScrollObj[i].transform.GetChild(j).GetComponent<SlotMachineItem>();
                }
            }
        }
        else if (com.CacheGameobject.name == mFindNames[10])
        {
            mgame1Text = com;
        }
        else if (com.CacheGameobject.name == mFindNames[11])
        {
            mgame2Text = com;
        }
        else if (com.CacheGameobject.name == mFindNames[12])
        {
            mmoreText = com;
        }
        else if (com.CacheGameobject.name == mFindNames[13])
        {
            threePanel[0] = com.gameObject;
        }
        else if (com.CacheGameobject.name == mFindNames[14])
        {
            threePanel[1] = com.gameObject;
        }
        else if (com.CacheGameobject.name == mFindNames[15])
        {
            threePanel[2] = com.gameObject;
        }
        else if (com.CacheGameobject.name == mFindNames[16])
        {
            // Both game buttons share the same handlers, and each handler tells the games apart by
            // the button's sibling index. Leaving the button is handled as a release so the
            // highlight clears.
            com.GetListener().onClick = enterGame;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = OnUpFun;
            com.GetListener().onExit = OnUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[17])
        {
            com.GetListener().onClick = enterGame;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = OnUpFun;
            com.GetListener().onExit = OnUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[18])
        {
            freeText = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[19])
        {
            freeImage = com.YKImage;
        }
        else if (com.CacheGameobject.name == mFindNames[20])
        {

        }
        else if (com.CacheGameobject.name == mFindNames[21])
        {
            myLight = com.GetCom<LightCtr>();
        }
        else if (com.CacheGameobject.name == mFindNames[22])
        {
            twoMask[0] = com.YKImage;
        }
        else if (com.CacheGameobject.name == mFindNames[23])
        {
            twoMask[1] = com.YKImage;
        }
    }

    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

    /// <summary>
    /// Registers for UI events 79 and 118 once on creation; OnDestroy detaches the same ids.
    /// </summary>
    protected override void OnCreate()
    {
        UIEventManger.Instance.AttachEventNode(this);

        AttachEventListener(new ushort[] { 79, 118 }, this);

        backButton.onClick.AddListener(OnBackClick);
    }

    /// <summary>
    /// Resets every visual to the menu state each time the popup opens, reloads casino data,
    /// rebuilds the wheel and reel contents, then plays the opening scale animation.
    /// </summary>
    protected override void OnShow(object param1)
    {
        backButton.gameObject.SetActive(false);

        TDGAModel.UserDefineEvent(SelfEvent.openCasioUI);
        // Both button highlights start fully transparent.
        for (int i = 0; i < twoMask.Length; i++)
        {
            twoMask[i].color = new Color(200f, 200f, 200f, 0f);
        }

        // The menu content is put back at its origin, since enterGame slides it 1000 units to the
        // right.
        threePanel[2].transform.GetChild(0).localPosition = Vector3.zero;

        SoundMgr.Instance.PlaySound("UI_open");

        myLight.enabled = false;
        myLight.ResetFun();

        threePanel[0].SetActive(false);
        threePanel[1].SetActive(false);
        threePanel[2].SetActive(true);

        mCost.gameObject.SetActive(false);
        mBtn.gameObject.SetActive(false);

        mArrow.isStart = false;

        rwardZheZhaoImage.gameObject.SetActive(false);
        rwardLizi.gameObject.SetActive(false);
        RewardLightQuanRotation(false);

        slotRewardText.color = new Color(1f, 1f, 1f, 0f);
        rawardImage.color = new Color(1f, 1f, 1f, 0f);

        tipFlyGame.transform.localScale = Vector3.zero;

        // Each reel starts at a fixed rotation; StartSlotRotation later turns it relative to this.
        for (int i = 0; i < 3; i++)
        {
            mthreeScrollObj[i].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }

        myCasino = PlayerDate.Instance.CasinoResourcesInstance.GetCasinoData();

        // The free label shows when free turns remain; otherwise the label is cleared and the cost
        // image shows instead.
        if (myCasino.freeCount > 0)
        {
            freeText.text = TableMgr.GetLanguageValue(453);
            freeImage.enabled = false;
        }
        else
        {
            freeText.text = null;
            freeImage.enabled = true;
        }



        mstartText.YKText.text = TableMgr.GetLanguageValue(518);

        mgame2Text.YKText.text = TableMgr.GetLanguageValue(487)+"\n"+ TableMgr.GetLanguageValue(488);
        mgame1Text.YKText.text = TableMgr.GetLanguageValue(485) + "\n" + TableMgr.GetLanguageValue(486);
        mmoreText.YKText.text = TableMgr.GetLanguageValue(489);


        // The wheel reward list is read as id/count pairs: slot i uses the id at 2i and the count
        // at 2i+1, so 12 slots need 24 entries. playFun later parses this sprite's name back into
        // the item id.
        for (int i = 0; i < rewardImage.Length; i++)
        {
            rewardImage[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(myCasino.mData.rewardList[i * 2].ToString());
            rewardText[i].text = myCasino.mData.rewardList[i * 2 + 1].ToString();
            rewardImage[i].SetNativeSize();
        }

        // Copies of the second and third reels' cells, so those reels can be shuffled while the
        // first keeps list order.
        SlotMachineItem[] rollRewardImage1 = new SlotMachineItem[12];
        SlotMachineItem[] rollRewardImage2 = new SlotMachineItem[12];

        // Indices wrap modulo 12, so the scroll list gives six id/count pairs that repeat. For
        // example, cells 0 and 6 both read id index 0 and count index 1, and cell 5 reads ids at
        // 10 and counts at 11. Each cell index gets the same item on all three reels before
        // shuffling.
        for (int i = 0; i < rollRewardCount.Length; i++)
        {
            rollRewardCount[i] = myCasino.mscrollData.rewardList[(i * 2 + 1) % 12];

            if (myCasino.mscrollData.rewardList[(i * 2) % 12] == 150016)
            {
                rollRewardImage[i].InitData(GOLD_SPRITE_NAME, i);
                rollRewardImage[i + rollRewardCount.Length].InitData(GOLD_SPRITE_NAME, i);
                rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].InitData(GOLD_SPRITE_NAME, i);
            }
            else if (myCasino.mscrollData.rewardList[(i * 2) % 12] == 150017)
            {
                rollRewardImage[i].InitData(150017.ToString(), i);
                rollRewardImage[i + rollRewardCount.Length].InitData(150017.ToString(), i);
                rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].InitData(150017.ToString(), i);
            }
            else
            {
                rollRewardImage[i].InitData(myCasino.mscrollData.rewardList[(i * 2) % 12].ToString(), i);
                rollRewardImage[i + rollRewardCount.Length].InitData(myCasino.mscrollData.rewardList[(i * 2) % 12].ToString(), i);
                rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].InitData(myCasino.mscrollData.rewardList[(i * 2) % 12].ToString(), i);
            }

            // Only the second and third reels are collected for shuffling; the first reel stays in
            // list order.
            rollRewardImage1[i] = rollRewardImage[i + rollRewardCount.Length];
            rollRewardImage2[i] = rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length];

            rollRewardImage[i].SetNativeSize();
            rollRewardImage[i + rollRewardCount.Length].SetNativeSize();
            rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].SetNativeSize();
        }

        // After shuffling, ExchangeCell re-deals the cells of reels two and three in the shuffled
        // order, so equal stop positions on different reels can show different items.
        RandomTools.Shuffle(rollRewardImage1);
        RandomTools.Shuffle(rollRewardImage2);

        for (int i = 0; i < rollRewardImage1.Length; i++)
        {
            rollRewardImage[i + rollRewardCount.Length].ExchangeCell(rollRewardImage1[i]);
            rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].ExchangeCell(rollRewardImage2[i]);
        }

        mcostCount.YKText.text = "x"+WarehouseModel.GetItemCount(150014);

        // The mask is shown at the start; the casino music loops only after the open animation
        // completes.
        uItweener = UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true).OnStart(() =>
        {
            mMask.gameObject.SetActive(true);

        }).OnUpdate(() =>
        {
            // Mask darkness follows the scale of the panel's second child, clamped to about
            // two-thirds opacity, so it fades in as the panel grows.
            mMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0f, 0.67058825f));
        }).OnComplete(() =>
        {
            isOpen = true;
            SoundMgr.Instance.PlayAloneSound("Casino", true);
        });
    }

    /// <summary>
    /// Finds where the second and third reels must stop to show the given item. The first matching
    /// cell in each reel wins, and cell i maps to stop index (i + 9) % 12. For example, a match in
    /// cell 4 gives stop 1. If a reel has no matching cell, the list has fewer than two entries.
    /// </summary>
    private List<int> GetSlotMachineIndex(int proId)
    {
        List<int> rewardIndexList = new List<int>();

        string proIdString = string.Empty;
        if (proId == 150016)
        {
            proIdString = GOLD_SPRITE_NAME;
        }
        else
        {
            proIdString = proId.ToString();
        }

        // The Count == 0 check keeps only the first match on the second reel.
        for (int i = 0; i < rollRewardCount.Length; i++)
        {
            if (rollRewardImage[i + rollRewardCount.Length].IsReward(proIdString) && rewardIndexList.Count == 0)
            {
                rewardIndexList.Add((i + 9) % 12);
            }
        }
        // The Count == 1 check adds the third reel's first match only after the second reel has
        // one.
        for (int i = 0; i < rollRewardCount.Length; i++)
        {
            if (rollRewardImage[i + rollRewardCount.Length + rollRewardCount.Length].IsReward(proIdString) && rewardIndexList.Count == 1)
            {
                rewardIndexList.Add((i + 9) % 12);
            }
        }

        return rewardIndexList;
    }

    /// <summary>
    /// Stops the opening tween if the popup hides mid-animation and clears the slide lock.
    /// </summary>
    protected override void OnHide(object param1)
    {
        if (uItweener != null)
        {
            uItweener.Kill();
        }
        isEnter = false;
    }

    protected override void OnDestroy()
    {
        DetachEventListener(new ushort[] { 79, 118 }, this);

        // The manager instance is checked first so teardown proceeds when it no longer exists.
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventNode(this);
        }
    }

    public void OnPublicClick(GameObject go)
    {

    }

    void OnPublicPress(GameObject go, bool state)
    {

    }

    /// <summary>
    /// Ignored while a spin is running. Otherwise it stops the casino music and plays the shrink
    /// animation; the mask is hidden and the UI is closed through UIMgr only when that animation
    /// completes.
    /// </summary>
    private void CloseThisUI(GameObject go)
    {
        if (mArrow.isStart)
        {
            return;
        }
        SoundMgr.Instance.StopAloneSound();
        // If the opening animation has not finished, only the music is stopped and the popup stays
        // open.
        if (isOpen)
        {
            mySlotSkele.gameObject.SetActive(false);
            SoundMgr.Instance.PlayOneShot("UI_close");
            Tweener tween = UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true);
            if (tween != null)
            {
                tween.OnUpdate(() =>
                {
                    mMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0f, 0.67058825f));
                }).
                OnComplete(() =>
                {
                    isOpen = false;
                    mMask.gameObject.SetActive(false);
                    UIMgr.Instance.HideUI(UIName);
                });
            }
        }
    }

    /// <summary>
    /// Starts one play of the selected game. A free turn is used first, then one item 150014. With
    /// neither, a purchase prompt is raised, and its confirmation arrives later in HandleEvent as
    /// event 79.
    /// </summary>
    public void PlayeGame(GameObject go)
    {
        if (isNetRequesting == true)
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot("UI_tap");

        // The tap sound plays even when a running spin blocks the click.
        if (mArrow.isStart)
        {
            return;
        }

        // gameIndex 0 requests the wheel game type; any other value requests the slot game type.
        RALREREL.GAMBLING_GAME_TYPE gameType = (gameIndex == 0 ? RALREREL.GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_RUSSIAN_TABLE : RALREREL.GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_INVEST_SLOT);

        // Free turns take priority over owned items; the counter itself is updated in
        // CasinoCallBack after a successful reply.
        if (myCasino.freeCount > 0)
        {
            isNetRequesting = true;
            NetMgr.CasinoRequestActTicket(gameType, RALREREL.GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_FREE, CasinoCallBack);
            return;
        }

        int haveCount = WarehouseModel.GetItemCount(150014);
        if (haveCount >= 1)
        {
            isNetRequesting = true;
            NetMgr.CasinoRequestActTicket(gameType, RALREREL.GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_USE_PROPS, CasinoCallBack);
        }
        else
        {
            // The message list and aDater are sent with event 78. aDater carries this panel's
            // transform, which HandleEvent later compares to confirm the reply is meant for this
            // popup.
            List<int> messageList = new List<int>();
            productinfo pInfo = TableMgr.Instance.GetProductinInfoById(150014);
            aDater = new APItemModelStruct(new KeyValuePair<int, int>(150014, 1), 0, transform);
            messageList.Add(150014);
            messageList.Add(0);
            messageList.Add(1);
            messageList.Add(1);
            UIEventManger.Instance.SendEvent(78, new infoStruct(messageList, 0, transform, pInfo.diamondPrices), aDater);
        }
    }

    /// <summary>
    /// Handles every play request. On success, the local free count and item count, not the
    /// response, decide which analytics event fires and what is deducted locally before playFun
    /// animates the result. On failure, only the request lock is released.
    /// </summary>
    void CasinoCallBack(int msgID, object data, bool isSucceed)
    {
        RALREREL.Server_Response_Gambling res =  data as RALREREL.Server_Response_Gambling;

        if (isSucceed)
        {
            // The free branch animates first, then advances the free counter and reloads myCasino
            // to refresh the free label.
            if (myCasino.freeCount > 0)
            {
                if (gameIndex == 0)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.playRotateForFree);
                }
                else
                {
                    TDGAModel.UserDefineEvent(SelfEvent.playSlotMachineForFree);
                }
                playFun(res);

                PlayerDate.Instance.CasinoResourcesInstance.changeCount();
                myCasino = PlayerDate.Instance.CasinoResourcesInstance.GetCasinoData();
                if (myCasino.freeCount > 0)
                {
                    freeText.text = TableMgr.GetLanguageValue(453);
                    freeImage.enabled = false;
                }
                else
                {
                    freeText.text = null;
                    freeImage.enabled = true;
                }
            }
            else
            {
                // With no free turn, an owned item means the item path was used, and one is
                // removed here. If none is owned, the play is counted as a diamond play.
                int haveCount = WarehouseModel.GetItemCount(150014);
                if (haveCount >= 1)
                {
                    if (gameIndex == 0)
                    {
                        TDGAModel.UserDefineEvent(SelfEvent.playRotateByChip);
                    }
                    else
                    {
                        TDGAModel.UserDefineEvent(SelfEvent.playSlotMachineByChip);
                    }

                    WarehouseModel.RemoveItem(150014, 1);
                    playFun(res);
                    mcostCount.YKText.text = "x" + WarehouseModel.GetItemCount(150014);
                }
                else
                {
                    if (gameIndex == 0)
                    {
                        TDGAModel.UserDefineEvent(SelfEvent.playRotateByDiamond);
                    }
                    else
                    {
                        TDGAModel.UserDefineEvent(SelfEvent.playSlotMachineByDiamond);
                    }
                    playFun(res);
                }
            }
        }
        else
        {
            // Success leaves isNetRequesting set; the spin animation clears it when it ends.
            isNetRequesting = false;
        }
    }

    /// <summary>
    /// Turns a server result into an animation for the current game and grants the prize when that
    /// animation ends. mArrow.isStart stays true until then, blocking close, back and new plays.
    /// </summary>
    void playFun(RALREREL.Server_Response_Gambling res)
    {
        DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.PLAY_CASINO, 1);

        PlayerDate.Instance.CasinoResourcesInstance.CasinoTip();
        TownHallModel.AddAchievement(AchievementType.Lucktest, 1);
        mArrow.isStart = true;

        int rewardItemCount = 0;
        int rewardItemID = 0;
        int rewardItemIndex = 0;
        int rewardItemCountIndex = 0;

        switch (gameIndex)
        {
            // Wheel: the server's reward_index picks the slot to land on, and the first list entry
            // gives the id and amount.
            case 0:

                myLight.enabled = true;
                rewardItemIndex = (int)res.reward_index;
                rewardItemCount = (int)res.list[0].count;
                rewardItemID = (int)res.list[0].id;
                if (rewardItemID == 150017)
                {
                    TDGAModel.GetDiamondStatistics(rewardItemCount, GetDiamondType.casioReward);
                }

                SoundMgr.Instance.PlaySound("wheelsoundwithstick");

                // The prize is granted only when the wheel tween completes, and the busy flags are
                // cleared there too.
                mRotateObj.PlayAnimation(gameIndex, rewardItemIndex).OnComplete(() =>
                {
                    SoundMgr.Instance.PlaySound("collectItem");
                    // Gold and diamonds use the server's count. Other items use the id parsed from
                    // the landed slot's sprite name and the count parsed from its label text.
                    if (GameData.IsPlayerDataReward(rewardItemID))
                    {
                        if (rewardItemID == 150016)
                        {
                            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, (int)res.list[0].count, rewardText[rewardItemIndex].transform.position);
                        }
                        else if (rewardItemID == 150017)
                        {
                            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, (int)res.list[0].count, rewardText[rewardItemIndex].transform.position);
                        }
                    }
                    else
                    {
                        WarehouseModel.AddItemWithFlyAnimation(int.Parse(rewardImage[rewardItemIndex].sprite.name), int.Parse(rewardText[rewardItemIndex].text), rewardText[rewardItemIndex].transform.position);
                    }
                    mcostCount.YKText.text = "x" +WarehouseModel.GetItemCount(150014);
                    mArrow.isStart = false;
                    myLight.enabled = false;
                    myLight.ResetFun();
                    isNetRequesting = false;
                });
                break;
            case 1:

                StopCoroutine(exchangeSpine());
                mySlotSkele.AnimationState.SetAnimation(0, "roll", true);
                bool isHaveReward = res.winning;
                int[] rewardArray;
                // A loss shows a random non-winning pattern. With 30% chance the three reels stop
                // at three consecutive positions (f+1, f+2, f+3, with f from 0 to 5). Otherwise a
                // second distinct position f2 is drawn.
                if (isHaveReward == false)
                {
                    int indexFly = UnityEngine.Random.Range(0, 6);//No.1
                    int isGotReward = UnityEngine.Random.Range(0, 100);//probability
                    if (isGotReward < 30)
                    {
                        rewardArray = new int[] { indexFly + 1, indexFly + 2, indexFly + 3 };
                    }
                    else
                    {
                        int indexFly2 = UnityEngine.Random.Range(0, 6);//No.2
                        while (indexFly2 == indexFly)
                        {
                            indexFly2 = UnityEngine.Random.Range(0, 6);
                        }
                        isGotReward = UnityEngine.Random.Range(0, 100);//probability
                        // Of the 100 values, 0 to 49 give {f, f, f2}, 50 to 69 give {f2, f, f},
                        // and 70 to 99 give {f, f2, f}.
                        if (isGotReward < 50)
                        {
                            rewardArray = new int[] { indexFly, indexFly, indexFly2 };
                        }
                        else if (isGotReward >= 50 && isGotReward < 70)
                        {
                            rewardArray = new int[] { indexFly2, indexFly, indexFly };
                        }
                        else
                        {
                            rewardArray = new int[] { indexFly, indexFly2, indexFly };
                        }
                    }
                }
                else
                {
                    // Win: the first reel stops at reward_index + 2, and the other two stop where
                    // GetSlotMachineIndex finds the won item.
                    int indexFly = ((int)res.reward_index - 4) + 3 * 2;
                    List<int> rewardIndex = GetSlotMachineIndex((int)res.list[0].id);
                    rewardArray = new int[] { indexFly, rewardIndex[0], rewardIndex[1] };
                    // Stop s shows cell (s + 3) % 12, the inverse of the +9 used in
                    // GetSlotMachineIndex. For example, reward_index 4 gives stop 6, cell 9, id
                    // index 6 and count index 9. rollRewardCount[9] came from list index 7, so the
                    // pair at 6 and 7 matches.
                    rewardItemIndex = ((indexFly + 3) * 2) % 12;
                    rewardItemID = (int)res.list[0].id;
                    rewardItemCountIndex = (indexFly + 3) % 12;
                    rewardItemCount = (int)res.list[0].count;
                    if (rewardItemID == 150017)
                    {
                        TDGAModel.GetDiamondStatistics(rewardItemCount, GetDiamondType.casioReward);
                    }
                }

                if (isHaveReward == false)
                {
                    SoundMgr.Instance.PlaySound("slotfail");
                }
                else
                {
                    SoundMgr.Instance.PlaySound("slotwin");
                }

                // The idle tweens and the Update drift are stopped so they do not fight the reels'
                // PlayAnimation.
                StopSlotRotation();

                for (int i = 0; i < mthreeScrollObj.Length; i++)
                {
                    // Only the last reel's tween gets a completion handler, so results are shown
                    // once all three have been started.
                    if (i == mthreeScrollObj.Length - 1)
                    {
                        mthreeScrollObj[i].PlayAnimation(gameIndex, rewardArray[i]).OnComplete(() =>
                        {
                            if (isHaveReward == false)
                            {
                                isNetRequesting = false;
                                mArrow.isStart = false;

                                Timer.AddDelayFunc(1f, () =>
                                {
                                    RewardLightQuanRotation(false);
                                    mySlotSkele.AnimationState.SetAnimation(0, "idle", true);
                                });
                            }
                            else
                            {
                                // Win sequence: the ticker is pinned to the prize, indices are
                                // saved for Action_GetReward, and the overlay fades in.
                                RewardLightQuanRotation(true);
                                StopSlotPanelRotation(ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(rewardItemID.ToString()), rewardItemCount);

                                slotRewardIndex = rewardItemIndex;
                                slotRewardcount = rewardItemCountIndex;

                                tipFlyImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(rewardItemID.ToString());
                                tipFlyText.text ="x"+rewardItemCount.ToString();

                                StartPlayGetRewardAnimation(Action_GetReward);

                                // At 2.5 s the overlay starts fading out; at 2.9 s the locks
                                // clear, and the idle rotation, ticker and idle animation resume.
                                Timer.AddDelayFunc(2.5f, () =>
                                {
                                    rwardZheZhaoImage.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
                                });

                                Timer.AddDelayFunc(2.9f, () =>
                                {
                                    isNetRequesting = false;
                                    mArrow.isStart = false;

                                    rwardLizi.SetActive(false);
                                    rwardZheZhaoImage.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
                                    StartSlotRotation();

                                    RewardLightQuanRotation(false);

                                    // The ticker restarts from wheel slot 0's sprite and count,
                                    // the same start used in enterGame.
                                    StartSlotPanelRotation(rewardImage[0].sprite, int.Parse(rewardText[0].text));

                                    mySlotSkele.AnimationState.SetAnimation(0, "idle", true);
                                });
                            }
                        });
                    }
                    else
                    {
                        mthreeScrollObj[i].PlayAnimation(gameIndex, rewardArray[i]);
                    }
                }

                break;
        }
    }

    IEnumerator exchangeSpine()
    {
        yield return new WaitForSeconds(2.5f);
        mySlotSkele.AnimationState.SetAnimation(0, "idle", true);
    }

    /// <summary>
    /// Slides the menu out to the right, then slides the chosen game panel in from the left. The
    /// button's sibling index picks the panel and is stored in gameIndex right away, before the
    /// slide finishes.
    /// </summary>
    private void enterGame(GameObject go)
    {
        if (isEnter == true)
        {
            return;
        }

        mArrow.isStart = false;
        isEnter = true;
        threePanel[2].transform.GetChild(0).DOLocalMoveX(1000f, 0.35f, false).OnComplete(() =>
        {
            threePanel[2].SetActive(false);
            // The chosen panel's content is placed 1000 units to the left so it can slide in to 0.
            threePanel[go.transform.GetSiblingIndex()].transform.GetChild(0).localPosition = Vector3.right * -1000f;
            threePanel[go.transform.GetSiblingIndex()].SetActive(true);
            // The slot machine skeleton is shown only for the second game.
            if (go.transform.GetSiblingIndex() == 1 && mySlotSkele != null)
            {
                mySlotSkele.gameObject.SetActive(true);
                mySlotSkele.AnimationState.SetAnimation(0, "idle", true);
            }
            threePanel[go.transform.GetSiblingIndex()].transform.GetChild(0).DOLocalMoveX(0, 0.25f, false).OnComplete(() =>
            {
                backButton.gameObject.SetActive(true);
                isEnter = false;

                // Cost, play button, reel idle rotation and ticker are started for whichever game
                // was entered.
                mCost.gameObject.SetActive(true);
                mBtn.gameObject.SetActive(true);

                StartSlotRotation();

                StartSlotPanelRotation(rewardImage[0].sprite, int.Parse(rewardText[0].text));
            });
        });
        gameIndex = go.transform.GetSiblingIndex();

        SoundMgr.Instance.PlayOneShot("UI_tap");
    }

    /// <summary>
    /// Pressing a game button shows its highlight at 0.3 alpha; OnUpFun hides it again.
    /// </summary>
    public void onDownFun(GameObject go)
    {
        twoMask[go.transform.GetSiblingIndex()].color = new Color(200f, 200f, 200f, 0.3f);
    }

    public void OnUpFun(GameObject go)
    {
        twoMask[go.transform.GetSiblingIndex()].color = new Color(200f, 200f, 200f, 0f);
    }

    /// <summary>
    /// Returns to the menu, the reverse of enterGame. It is ignored during a slide or a spin.
    /// </summary>
    public void OnBackClick()
    {
        if (isEnter == true)
        {
            return;
        }

        if (mArrow.isStart)
        {
            return;
        }

        mCost.gameObject.SetActive(false);
        mBtn.gameObject.SetActive(false);
        backButton.gameObject.SetActive(false);
        // The game panel leaves to the left, and the menu enters from the right, ending at 0.
        threePanel[gameIndex].transform.GetChild(0).DOLocalMoveX(-1000f, 0.35f, false).OnComplete(() =>
        {
            threePanel[gameIndex].SetActive(false);
            threePanel[2].transform.GetChild(0).localPosition = Vector3.right * 1000f;
            threePanel[2].SetActive(true);
            threePanel[2].transform.GetChild(0).DOLocalMoveX(0, 0.25f, false).OnComplete(() =>
            {
                isEnter = false;
            });
        });
        SoundMgr.Instance.PlayOneShot("UI_tap");
    }

    /// <summary>
    /// Only event 79 does work. It must carry an APItemModelStruct whose CurrentListener is this
    /// transform, as built in PlayeGame. It then sends the diamond play request and records the
    /// diamond spend. Every path returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 79:

                if (param1 == null)
                {
                    return false;
                }

                if (!(param1 is APItemModelStruct))
                {
                    return false;
                }

                if (((APItemModelStruct)param1).CurrentListener != transform)
                {
                    return false;
                }

                // The lock is set before the request so a second click cannot send another.
                isNetRequesting = true;

                RALREREL.GAMBLING_GAME_TYPE gameType = (gameIndex == 0 ? RALREREL.GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_RUSSIAN_TABLE : RALREREL.GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_INVEST_SLOT);
                NetMgr.CasinoRequestActTicket(gameType, RALREREL.GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_USE_DIAMOND, CasinoCallBack);

                TDGAModel.ExpendDiamondConsume(TableMgr.Instance.GetProductinInfoById(150014).diamondPrices, ExpendDiamondType.CasinoUseDiamond);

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

    /// <summary>
    /// Reels whose start tween has finished turn 0.15 degrees about z every frame.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < 3; i++)
        {
            if (defaultState[i] == true)
            {
                mthreeScrollObj[i].transform.Rotate(new Vector3(0, 0, -0.15f), Space.Self);
            }
        }
    }

    /// <summary>
    /// Turns each reel 3 degrees further about z over 1.8 s, eased by mySlotCurve, with delays of
    /// 0, 0.4 and 0.8 s. When a reel's tween finishes, its drift flag is set.
    /// </summary>
    public void StartSlotRotation()
    {
        for (int i = 0; i < 3; i++)
        {
            // A per-iteration copy is captured by the completion lambda so each reel sets its own
            // flag.
            int j = i;
            Vector3 currentRota = mthreeScrollObj[i].transform.rotation.eulerAngles;
            mtweenerObj[i] = mthreeScrollObj[i].transform.DORotate(currentRota + new Vector3(0, 0, 3f), 1.8f, RotateMode.Fast).SetDelay(i * 0.4f).SetEase(mySlotCurve).OnComplete(() =>
            {
                defaultState[j] = true;
            });
        }
    }

    public void StopSlotRotation()
    {
        for (int i = 0; i < 3; i++)
        {
            if (mtweenerObj[i] != null)
            {
                mtweenerObj[i].Kill();
            }
            defaultState[i] = false;
        }
    }

    /// <summary>
    /// Runs the looping ticker: the image and text fade in over 3 s while moving up from y -122 to
    /// 10, hold 1.3 s, then fade out over 3 s while moving to 142.
    /// </summary>
    public void StartSlotPanelRotation(Sprite spriteImage, int mount)
    {
        // Only one ticker runs at a time; StopSlotPanelRotation nulls the sequence so this can
        // start again.
        if (mySequence != null)
        {
            return;
        }

        Vector2 beforePos = new Vector2(0.7f, -122f);
        Vector2 afterPos = new Vector2(0.7f, 10f);
        Vector2 finishPos = new Vector2(0.7f, 142f);

        rawardMoveImage.transform.GetComponent<RectTransform>().anchoredPosition = beforePos;
        rawardImage.sprite = spriteImage;
        slotRewardText.text = "X"+mount.ToString();

        slotRewardText.color = new Color(1f, 1f, 1f, 0f);
        rawardImage.color = new Color(1f, 1f, 1f, 0f);

        mySequence=DOTween.Sequence();
        Tweener tweener1=rawardImage.DOColor(new Color(1f, 1f, 1f, 1f), 3f);
        Tweener tweener3=rawardMoveImage.transform.GetComponent<RectTransform>().DOAnchorPos(afterPos,3f);
        Tweener tweener4=slotRewardText.DOColor(new Color(1f, 1f, 1f, 1f), 3f);
        mySequence.Append(tweener1);
        mySequence.Join(tweener3);
        mySequence.Join(tweener4);
        mySequence.AppendInterval(1.3f);
        Tweener tweener2 = rawardMoveImage.transform.GetComponent<RectTransform>().DOAnchorPos(finishPos, 3f);
        Tweener tweener6 = slotRewardText.DOColor(new Color(1f, 1f, 1f, 0f), 3f);
        // After each fade-out, a random cell from 0 to 5 of the first reel supplies the next
        // sprite, applied to rawardMoveImage's Image, and its count.
        Tweener tweener5=rawardImage.DOColor(new Color(1f, 1f, 1f, 0f), 3f).OnComplete(()=>
        {
            int indexFly = UnityEngine.Random.Range(0, 6);
            rawardMoveImage.GetComponent<Image>().sprite = rollRewardImage[indexFly].CellImage.sprite;
            slotRewardText.text = "X"+rollRewardCount[indexFly];
        });
        mySequence.Append(tweener5);
        mySequence.Join(tweener2);
        mySequence.Join(tweener6);
        // -1 loops forever, until StopSlotPanelRotation kills the sequence.
        mySequence.SetLoops(-1);
    }

    /// <summary>
    /// Kills the ticker and pins it fully visible at y 12, showing the given sprite and amount.
    /// </summary>
    public void StopSlotPanelRotation(Sprite spriteImage, int mount)
    {
        if (mySequence != null)
        {
            mySequence.Kill();
            mySequence = null;
        }

        rawardMoveImage.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.7f, 12f);

        rawardImage.color = new Color(1f, 1f, 1f, 1f);
        slotRewardText.color = new Color(1f, 1f, 1f, 1f);

        rawardImage.sprite = spriteImage;
        slotRewardText.text = "X" + mount.ToString();
    }

    /// <summary>
    /// Only shows or hides the three light objects.
    /// </summary>
    public void RewardLightQuanRotation(bool isPlay)
    {
        for (int i = 0; i < 3; i++)
        {
            threeLightQuan[i].SetActive(isPlay);
        }
    }

    /// <summary>
    /// Fades the reward overlay in over 1 s and calls rewardAction 0.5 s later through Timer.
    /// </summary>
    public void StartPlayGetRewardAnimation(Action rewardAction)
    {
        rwardZheZhaoImage.gameObject.SetActive(true);
        rwardZheZhaoImage.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        rwardZheZhaoImage.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 1f), 1f);

        Timer.AddDelayFunc(0.5f, rewardAction);
    }

    /// <summary>
    /// Pops up the reward tip over 0.5 s. 1.5 s later it hides the tip and grants the slot prize
    /// using the indices saved in playFun.
    /// </summary>
    public void Action_GetReward()
    {
        rwardLizi.SetActive(true);
        tipFlyGame.transform.localScale = Vector3.zero;
        tipFlyGame.transform.DOScale(Vector3.one, 0.5f);
        Timer.AddDelayFunc(1.5f, () =>
        {
            tipFlyGame.transform.localScale = Vector3.zero;

            // The id comes from the scroll list at slotRewardIndex and the amount from
            // rollRewardCount at slotRewardcount; 150016 is granted as gold and 150017 as
            // diamonds.
            if (myCasino.mscrollData.rewardList[slotRewardIndex] == 150016)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, rollRewardCount[slotRewardcount],rwardZheZhaoImage.transform.position);
            }
            else if (myCasino.mscrollData.rewardList[slotRewardIndex] == 150017)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, rollRewardCount[slotRewardcount], rwardZheZhaoImage.transform.position);
            }
            else
            {
                WarehouseModel.AddItemWithFlyAnimation(myCasino.mscrollData.rewardList[slotRewardIndex], rollRewardCount[slotRewardcount], rwardZheZhaoImage.transform.position);
            }
            mcostCount.YKText.text = "x" + WarehouseModel.GetItemCount(150014);
            // This clears the spin flag at about 2 s into the win sequence, but isNetRequesting
            // stays set until the 2.9 s step in playFun.
            mArrow.isStart = false;
        }); 

        // The skeleton loops its reward animation until the 2.9 s step in playFun returns it to
        // idle.
        mySlotSkele.AnimationState.SetAnimation(0, "reward", true);
    }
}
