/*
 * Drives the show and hide animations of the main screen's UI. StartPlayAnimatiom slides the left
 * and right button rows between their saved positions and a hidden Y with DOTween. The
 * BothAnimator side icons are switched through their "Enter" bool, and Update runs per-icon
 * countdowns that later retract an icon or restore its canvas order. The level, prosperity and
 * people-icon panels slide in and out on their own tweens. Awake must run before any other method
 * here, because it records the button positions and sizes the timer lists that every other method
 * indexes.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameMainAnimation : MonoBehaviour
{
    public enum AnimatorChild { TopButton = 0, BottomButton = 1, Mainuitopgold = 2, Mainuitopwarehouse = 2, Storymissions = 3, Activity = 4, OperahouseBuff = 9 }
    /// <summary>
    /// Y that StartPlayAnimatiom moves buttons to when hiding them; the X stays at each button's
    /// saved value.
    /// </summary>
    public const float BUTTON_HIDE_Y_POS = -150;        // 按钮隐藏的Y坐标

    /// <summary>
    /// Size of each of the four timer lists. Update indexes BothAnimator up to this count minus
    /// one, so BothAnimator needs at least 11 entries.
    /// </summary>
    public const int MAX_ANIMATOR_MOUNT = 11;           // 动画控件节点的总数量


	public GameObject[] LeftGamePsotion;                  // 左侧按钮对象
    /// <summary>
    /// Filled in Awake. Its fixed size of 2 means LeftGamePsotion may hold at most two objects, or
    /// Awake goes out of range.
    /// </summary>
    private Vector2[] InitPostionLeft = new Vector2[2];   // 保存的左侧按钮位置


    public GameObject[] RightGamePsotion;                 // 右侧按钮对象
    /// <summary>
    /// Filled in Awake. Its fixed size of 4 caps RightGamePsotion at four objects.
    /// </summary>
    private Vector2[] InitPostionRight = new Vector2[4];  // 保存的右侧按钮位置

    public GameObject[] ThreeRightButton;               // 手机产品需求按钮分开的对象
    public GameObject[] ThreeLeftButton;                // 手机产品需求按钮分开的对象

    public Animator[] upDailyTaskAnimation;             // 上面的动画控制

    public RectTransform[] BothRectTranform;            // 两边的节点
    /// <summary>
    /// Side icons indexed by slot. Every loop here starts at 2, so slots 0 and 1 are never animated
    /// through this array. PlayOneAnimatorLightUp sends slot 0 to the level panel instead.
    /// </summary>
    public Animator[] BothAnimator;                     // 两侧动画

    /// <summary>
    /// Per-slot flag. While true, Update counts down BothJishiTimefloat and sets "Enter" false when
    /// it reaches zero, so the icon retracts by itself.
    /// </summary>
    public List<bool> BothJishiTime = new List<bool>();
    /// <summary>
    /// Seconds left for each BothJishiTime countdown. PlayOneAnimatorLightUp sets it to 3.
    /// </summary>
    public List<float> BothJishiTimefloat = new List<float>();
    /// <summary>
    /// Per-slot flag for a countdown that leaves the icon shown. When it expires, Update only
    /// lowers the canvas back to order 1000 and re-enables its raycaster.
    /// </summary>
    public List<bool> BothJishiTimeNoFalse = new List<bool>();
    public List<float> BothJishiTimefloatNoFalse = new List<float>();
    /// <summary>
    /// Tweens started by the latest StartPlayAnimatiom call. They are killed at the start of the
    /// next call so two slides never fight over one RectTransform.
    /// </summary>
    private List<Tweener> Bothtweener = new List<Tweener>();

    public GameObject levelGameObject;
    private Tweener levelTweener;

    public GameObject prosperityGameObject;
    private Tweener prosperityTweener;

    public GameObject peopleIconGameObject;
    private Tweener peopleIconTweener;

    /// <summary>
    /// Set when a capture-screen pass finds slot 9 in its "RightEnter" state. The next normal pass
    /// of EnterOtherPlayerSenceAnimation reads it and clears it, so slot 9 is reactivated.
    /// </summary>
    private bool isOpenOpera = false;

    /// <summary>
    /// Last Type passed to StartPlayAnimatiom. It starts at 0 and is used only to skip a repeated
    /// -1.
    /// </summary>
    private int CurrentType;


    private void Awake()
    {
        // 记录主界面按钮的原始位置
        for (int i = 0; i < LeftGamePsotion.Length;i++ )
        {
            // Positions are captured once at startup. Later slides return to these values, so a
            // button moved in the editor after Awake is not picked up.
            InitPostionLeft[i] = LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition;
        }

        for (int i = 0; i < RightGamePsotion.Length; i++)
        {
            InitPostionRight[i] = RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition;
        }
        // Four lists of 11 entries each, all idle and zeroed. These calls add to whatever the
        // inspector already put in the public lists, so those lists should start empty.
        for (int i = 0; i < MAX_ANIMATOR_MOUNT; i++)
        {
            BothJishiTime.Add(false);
            BothJishiTimefloat.Add(0);
        }
        for (int i = 0; i < MAX_ANIMATOR_MOUNT; i++)
        {
            BothJishiTimeNoFalse.Add(false);
            BothJishiTimefloatNoFalse.Add(0);
        }
    }

    void Start()
    {
        // Registers for later toggle changes, then applies the saved switch at once so the panel
        // layout matches before any toggle event arrives.
        TownHallUICtrl.Event_choiceToggleTip += TownHallChoiceToggleTip;
        TownHallChoiceToggleTip(PlayerProfile.LoadTownHallAvatarIconSwitch());
    }

    /// <summary>
    /// 播放初始化的缓动动画
    /// </summary>
    public void PlayInitAnimation()
    {
        // Neither a friend's scene nor the capture screen gets the entry animation.
        // EnterOtherPlayerSenceAnimation lays those two states out itself.
        if (GameData.curPlayerModel == PlayerModel.FirendModel ||
            GameData.GameState == GameState.CaptureScreen)
        {
            return;
        }
        PeopleLevelAndProsperityEnter();
        // Inactive icons are skipped. Slots 3, 4 and 9 enter only when their game condition holds.
        // Slot 8 has no branch of its own, so it always gets "Enter" false here. Every other
        // active slot enters.
        for (int i = 2; i < BothAnimator.Length; i++)
        {
            if (!BothAnimator[i].gameObject.activeSelf)
                continue;
            if (i == 3 || i == 4 || i == 8 || i == 9)       // 运营活动和缘分图标和攻防图标需要判断交友玩家等级
            {
                if (i == 3 && PlayerDate.Instance.DramaResourcesInstance.isHaveFriendDarma())
                {

                    BothAnimator[i].SetBool("Enter", true);
                }
                else if (i == 4 && ActivityMode.instance.IsCanOpenActivity)
                {

                    BothAnimator[i].SetBool("Enter", true);
                }
                else if (i == 9 && GameDef.IsBuffOpen)
                {
                    BothAnimator[i].SetBool("Enter", true);
                }
                else
                {
                    BothAnimator[i].SetBool("Enter", false);
                }
            }
            else
            {
                BothAnimator[i].SetBool("Enter", true);
            }
        }

        // The daily-task button is shown only when the data model allows it and the player is at
        // least level 6. Otherwise its "out" bool is left untouched.
        if (DailyTaskDataModel.ShowMainUIDailyTaskButton() && GamePlayerModel.UserData.Level >= 6)
        {
            upDailyTaskAnimation[0].SetBool("out", false);
        }
    }

    void Update()
    {
        // 用于按钮点亮显示时间
        for (int i = 2; i < BothJishiTime.Count; i++)
        {
            if (!BothAnimator[i].gameObject.activeSelf)
                continue;
            if (BothJishiTime[i])
            {
                BothJishiTimefloat[i] -= Time.deltaTime;
                if (BothJishiTimefloat[i] <= 0)
                {
                    BothAnimator[i].SetBool("Enter", false);
                    BothJishiTime[i] = false;
                }
            }
        }

        // Second pass: the countdowns that keep the icon shown. This pass does not check
        // activeSelf, so the canvas is restored even on inactive icons.
        for (int i = 2; i < BothJishiTimeNoFalse.Count; i++)
        {
            if (BothJishiTimeNoFalse[i])
            {
                BothJishiTimefloatNoFalse[i] -= Time.deltaTime;
                if (BothJishiTimefloatNoFalse[i] <= 0)
                {
                    // Lowering the order from the 1020 set in PlayOneAnimatorLightUp back to 1000,
                    // and re-enabling the raycaster, makes the icon clickable again in its normal
                    // layer.
                    if (BothAnimator[i].gameObject.GetComponentInChildren<Canvas>() != null)
                    {
                        BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                        BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1000;

                        if (BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                        {
                            BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
                        }
                    }
                    BothJishiTimeNoFalse[i] = false;
                }
            }
        }
    }

    /// <summary>
    /// 开始执行动画
    /// </summary>
    /// <param name="Type">播放的动画类型</param>
    /// <param name="AnimationTime">动画持续时间</param>
    /// <param name="TypeOfValues">缓动类型</param>
    public void StartPlayAnimatiom(int Type, float AnimationTime = 1f, int TypeOfValues = 0)
    {
        // Kills every tween from the previous call before anything else, including when Type -1
        // repeats and the method returns.
        for (int i = 0; i < Bothtweener.Count; i++)
        {
            if (Bothtweener[i] != null)
            {
                Bothtweener[i].Kill();
            }
        }
        Bothtweener.Clear();

        // Skips only a repeated -1, where the buttons are already snapped hidden. Repeating 0, 1
        // or 2 replays the slide from its fixed starting point.
        if (CurrentType == Type && Type == -1)
        {
            return;
        }

        CurrentType = Type;
        // Type 0 hides the buttons. Each one is put back at its saved spot, then slides to
        // BUTTON_HIDE_Y_POS. The delay is i times a fifth of AnimationTime, so with 1s and two
        // left buttons they start at 0s and 0.2s. Buttons with no children are left alone.
        if (Type == 0)
        {//平移
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                if (LeftGamePsotion[i].transform.childCount != 0)
                {
                    LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = InitPostionLeft[i];
                    Bothtweener.Add(LeftGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition.x, BUTTON_HIDE_Y_POS), AnimationTime).SetDelay(i * (AnimationTime / 5f)).SetEase(Ease.InOutBack));
                }
            }

            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                if (RightGamePsotion[i].transform.childCount != 0)
                {
                    RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = InitPostionRight[i];
                    Bothtweener.Add(RightGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition.x, BUTTON_HIDE_Y_POS), AnimationTime).SetDelay(i * (AnimationTime / 5f)).SetEase(Ease.InOutBack));
                }
            }
        }
        else if (Type == 1)
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                if (LeftGamePsotion[i].transform.childCount != 0)
                {
                    LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(InitPostionLeft[i].x, BUTTON_HIDE_Y_POS);
                    Bothtweener.Add(LeftGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(InitPostionLeft[i].x, InitPostionLeft[i].y), AnimationTime).SetDelay((LeftGamePsotion.Length - i - 1) * (AnimationTime / 5f)).SetEase(Ease.OutBack));
                }
            }

            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                if (RightGamePsotion[i].transform.childCount != 0)
                {
                    RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(InitPostionRight[i].x, BUTTON_HIDE_Y_POS);
                    Bothtweener.Add(RightGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(InitPostionRight[i].x, InitPostionRight[i].y), AnimationTime).SetDelay((RightGamePsotion.Length - i - 1) * (AnimationTime / 5f)).SetEase(Ease.OutBack));
                }
            }
            // In a friend's scene only the buttons slide in; the side icons and level panels are
            // not re-entered.
            if (GameData.curPlayerModel != PlayerModel.FirendModel)
            {
                BothAnimatorEnter();
            }
        }
        else if (Type == -1)
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                if (LeftGamePsotion[i].transform.childCount != 0)
                {
                    LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(InitPostionLeft[i].x, BUTTON_HIDE_Y_POS);
                }
            }

            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                if (RightGamePsotion[i].transform.childCount != 0)
                {
                    RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(InitPostionRight[i].x, BUTTON_HIDE_Y_POS);
                }
            }
            if (GameData.curPlayerModel != PlayerModel.FirendModel)
            {
                SomeAnimatorOut();
            }
        }
        else if (Type == 2)
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                if (LeftGamePsotion[i].transform.childCount != 0)
                {
                    LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = InitPostionLeft[i];
                    Bothtweener.Add(LeftGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(LeftGamePsotion[i].GetComponent<RectTransform>().anchoredPosition.x, BUTTON_HIDE_Y_POS), AnimationTime).SetDelay(i * (AnimationTime / 5f)).SetEase(Ease.InOutBack));
                }
            }

            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                if (RightGamePsotion[i].transform.childCount != 0)
                {
                    RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition = InitPostionRight[i];
                    Bothtweener.Add(RightGamePsotion[i].GetComponent<RectTransform>().DOAnchorPos(new Vector2(RightGamePsotion[i].GetComponent<RectTransform>().anchoredPosition.x, BUTTON_HIDE_Y_POS), AnimationTime).SetDelay(i * (AnimationTime / 5f)).SetEase(Ease.InOutBack));
                }
            }
            BothAnimatorOut();
            if (DailyTaskDataModel.ShowMainUIDailyTaskButton())
            {
                upDailyTaskAnimation[0].SetBool("out", true);
            }
           
        }
	}


    /// <summary>
    /// Resets the canvas order of the active side icons to 1000, or to 1020 for slot 8, without
    /// changing any animator state or raycaster.
    /// </summary>
    public void InitBothUISort()
    {
        for (int i = 2; i < BothAnimator.Length; i++)
        {
            if (!BothAnimator[i].gameObject.activeSelf)
                continue;
            if (i != 8)
            {
                if (BothAnimator[i].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1000;
                }
            }
            else
            {
                if (BothAnimator[i].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
                }
            }
        }
    }


    /// <summary>
    /// 播放无敌兵部分的缓动动画
    /// </summary>
    public void BothAnimatorEnter()
    {
        // Slides the level panels in first; outside a friend's scene that call returns early.
        PeopleLevelAndProsperityEnter();
        // Slot 8 is skipped completely, so its canvas, raycaster and animator keep their current
        // state. Every other active slot has its canvas reset to order 1000 with the raycaster on
        // before the per-slot checks.
        for (int i = 2; i < BothAnimator.Length; i++)
        {
            if (!BothAnimator[i].gameObject.activeSelf)
                continue;
            if (i != 8)
            {
                if (BothAnimator[i].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1000;

                    if (BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                    {
                        BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
                    }
                }
                // Slots 3, 9 and 4 enter only when their condition holds. If it fails, the slot is
                // left as it was, not forced out. Every slot that does enter has its
                // self-retracting countdown cancelled, so Update will not retract it 3s later.
                if (i == 3 && PlayerDate.Instance.DramaResourcesInstance.isHaveFriendDarma())
                {
                    BothAnimator[i].SetBool("Enter", true);
                    BothJishiTime[i] = false;
                    continue;
                }
                else if (i == 3)
                {
                    continue;
                }
                else if (i == 9 && GameDef.IsBuffOpen)
                {
                    BothAnimator[i].SetBool("Enter", true);
                    BothJishiTime[i] = false;
                    continue;
                }
                else if (i == 9)
                {
                    continue;
                }
                else if (i == 4 && ActivityMode.instance.IsCanOpenActivity)
                {
                    BothAnimator[i].SetBool("Enter", true);
                    BothJishiTime[i] = false;
                    continue;
                }
                else if (i == 4)
                {
                    continue;
                }
                BothAnimator[i].SetBool("Enter", true);
                BothJishiTime[i] = false;
            }
        }
        if (DailyTaskDataModel.ShowMainUIDailyTaskButton() && GamePlayerModel.UserData.Level >= 6)
        {
            upDailyTaskAnimation[0].SetBool("out", false);
        }
    }


    /// <summary>
    /// 播放某些图标的缓动动画（主要用于QQ特殊要求）
    /// </summary>
    public void SomeAnimatorOut()
    {
        // Only slot 4 is acted on, and only while active. Every other slot and the level panels
        // keep their state.
        for (int i = 2; i < BothAnimator.Length; i++)
        {
            if (i == 4)
            {
                if (!BothAnimator[i].gameObject.activeSelf)
                    continue;
                if (i != 8)
                {
                    BothAnimator[i].SetBool("Enter", false);
                }
            }
        }
        if (DailyTaskDataModel.ShowMainUIDailyTaskButton())
        {
            upDailyTaskAnimation[0].SetBool("out", true);
        }
    }

    /// <summary>
    /// 播放无敌兵部分的缓动动画
    /// </summary>
    public void BothAnimatorOut()
    {
        // Retracts the level panels as well as every active icon except slot 8. The daily-task
        // button is not changed here.
        PeopleLevelAndProsperityOut();
        for (int i = 2; i < BothAnimator.Length; i++)
        {
            if (!BothAnimator[i].gameObject.activeSelf)
                continue;
            if (i != 8)
            {
                BothAnimator[i].SetBool("Enter", false);
            }
        }
    }

    /// <summary>
    /// 播放无敌兵每个的缓动动画点亮
    /// </summary>
    public void PlayOneAnimatorLightUp(int Index, int Type = 0)//Type,0表示切磋动画，1表示其他
    {
        // Slots 0 and 1 have no icon here. Slot 0 instead raises the level panel for a while, and
        // slot 1 does nothing.
        if (Index == 0 || Index == 1)
        {
            if (Index == 0)
            {//经验加号动画
                experienceAddAnimation();
            }
            return;
        }
        // In a friend's scene any slot lights up for 3s and then retracts through Update. Its
        // canvas is lifted to 1020 with clicks disabled, even if the icon is inactive, and the
        // method returns at the next check.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            BothJishiTime[Index] = true;
            BothJishiTimefloat[Index] = 3f;
            BothAnimator[Index].SetBool("Enter", true);
            if (BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>() != null)
            {
                BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
                if (BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                {
                    BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = false;
                }
            }
        }

        if (!BothAnimator[Index].gameObject.activeSelf || GameData.curPlayerModel == PlayerModel.FirendModel)
            return;


        // Type 0 in your own scene picks a countdown. If the "PanelDrama" UI is open, or the slot
        // is 8, the icon retracts itself after 3s. Otherwise it stays shown, and only its canvas
        // order and clicks are restored after 3s. Both ways it sits at order 1020 without clicks
        // until then.
        if (Type == 0)
        {
            if (UIMgr.Instance.isOpenUI("PanelDrama") || Index == 8)
            {
                BothJishiTime[Index] = true;
                BothJishiTimefloat[Index] = 3f;
                BothAnimator[Index].SetBool("Enter", true);
                if (BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
                    if (BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                    {
                        BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = false;
                    }
                }
            }
            else
            {
                BothJishiTimeNoFalse[Index] = true;
                BothJishiTimefloatNoFalse[Index] = 3f;
                BothAnimator[Index].SetBool("Enter", true);

                if (BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[Index].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
                    if (BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                    {
                        BothAnimator[Index].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = false;
                    }
                }


            }
        }
        else
        {
            // Any other Type just enters the icon, with no countdown and no canvas change.
            BothAnimator[Index].SetBool("Enter", true);
        }
    }

    public void PlayOneAnimatorLightDown(int index, int type)
    {
    }

    /// <summary>
    /// 播放无敌兵每个的缓动动画点
    /// </summary>
    public void PlayOneAnimatorOut(int Index)
    {
        // Slots 0 and 1 and inactive icons are ignored, so the icon must be activated before this
        // call for it to play.
        if (Index == 0 || Index == 1)
        {
            return;
        }
        if (!BothAnimator[Index].gameObject.activeSelf)
            return;
        BothAnimator[Index].SetBool("Enter", false);
    }

    /// <summary>
    /// 进入他人场景的缓动动画
    /// </summary>
    public void EnterOtherPlayerSenceAnimation()
    {
        // In a friend's scene all buttons and icons are hidden. Slots 4 to 8 are then switched
        // back on before PlayOneAnimatorOut, because that method ignores inactive icons. The
        // daily-task button and the level panels are also hidden.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                LeftGamePsotion[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                RightGamePsotion[i].gameObject.SetActive(false);
            }
            for (int i = 2; i < BothAnimator.Length; i++)
            {
                 BothAnimator[i].gameObject.SetActive(false);
            }
            BothAnimator[4].gameObject.SetActive(true);
            BothAnimator[5].gameObject.SetActive(true);
            BothAnimator[6].gameObject.SetActive(true);
            BothAnimator[8].gameObject.SetActive(true);
            BothAnimator[7].gameObject.SetActive(true);

            PlayOneAnimatorOut(4);
            PlayOneAnimatorOut(5);
            PlayOneAnimatorOut(6);
            PlayOneAnimatorOut(7);
            PlayOneAnimatorOut(8);
            upDailyTaskAnimation[0].gameObject.SetActive(false);
            upDailyTaskAnimation[0].SetBool("out", true);

            PeopleLevelAndProsperityOut();

        }
        else if (GameData.GameState == GameState.CaptureScreen)
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                LeftGamePsotion[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                RightGamePsotion[i].gameObject.SetActive(false);
            }
            for (int i = 2; i < BothAnimator.Length; i++)
            {
                PlayOneAnimatorOut(i);
                if (i == 9)
                {
                    // Slot 9's state is read before it is deactivated, because a disabled animator
                    // no longer reports a playing state. The flag lets the normal branch bring it
                    // back.
                    if (BothAnimator[i].GetCurrentAnimatorStateInfo(0).IsName("RightEnter"))
                    {
                        isOpenOpera = true;
                    }
                    BothAnimator[i].gameObject.SetActive(false);
                }
            }
            upDailyTaskAnimation[0].gameObject.SetActive(false);
            upDailyTaskAnimation[0].SetBool("out", true);
            PeopleLevelAndProsperityOut();
        }
        else
        {
            for (int i = 0; i < LeftGamePsotion.Length; i++)
            {
                LeftGamePsotion[i].gameObject.SetActive(true);
                
            }
            for (int i = 0; i < RightGamePsotion.Length; i++)
            {
                RightGamePsotion[i].gameObject.SetActive(true);
            }
            for (int i = 2; i < BothAnimator.Length; i++)
            {
                if (i == 2 && GamePlayerModel.UserData.Level >= 3)
                {
                    BothAnimator[i].gameObject.SetActive(true);
                }
                if (i == 10 && GamePlayerModel.UserData.Level >= 3)
                {
                    BothAnimator[i].gameObject.SetActive(true);
                }
                // Slot 9 is reactivated if the capture pass saw it entered, or if the buff is
                // open. It is then entered with Type 1, which does nothing to its canvas and sets
                // no countdown.
                if (i==9)
                {
                    if (isOpenOpera)
                    {
                        isOpenOpera = false;
                        BothAnimator[i].gameObject.SetActive(true);
                    }
                    if (GameDef.IsBuffOpen)
                    {
                        BothAnimator[i].gameObject.SetActive(true);
                    }
                    PlayOneAnimatorLightUp(9, 1);
                }

                // Runs for every slot from 2 up, active or not: canvas order 1000 and clicks on.
                if (BothAnimator[i].gameObject.GetComponentInChildren<Canvas>() != null)
                {
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                    BothAnimator[i].gameObject.GetComponentInChildren<Canvas>().sortingOrder = 1000;
                    if (BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                    {
                        BothAnimator[i].gameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
                    }
                }
            }
            // Cancels every self-retracting countdown so no icon retracts on its own after the
            // scene change. The countdowns that keep an icon shown are not cleared.
            for (int i = 0; i < BothJishiTime.Count; i++)
            {
                BothJishiTime[i] = false;
            }
           
               
            upDailyTaskAnimation[0].gameObject.SetActive(true);
            if (DailyTaskDataModel.ShowMainUIDailyTaskButton() && GamePlayerModel.UserData.Level >= 6)
            {
                upDailyTaskAnimation[0].SetBool("out", false);
            }
         
                
            PeopleLevelAndProsperityEnter();
        }
    }

    /// <summary>
    /// Shows the level panel above the other icons at order 1020. After 3s a delayed callback
    /// through Timer.AddDelayFunc sets order 1001, one above the 1000 the side icons return to.
    /// </summary>
    public void experienceAddAnimation()
    {
        levelGameObject.SetActive(true);
        if (levelGameObject.GetComponentInChildren<Canvas>() != null)
        {
            levelGameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
            levelGameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
            if (levelGameObject.GetComponentInChildren<GraphicRaycaster>() != null)
            {
                levelGameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
            }
        }
        Timer.AddDelayFunc(3f, () => { if (levelGameObject.GetComponentInChildren<Canvas>() != null) {
                        levelGameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                        levelGameObject.GetComponentInChildren<Canvas>().sortingOrder = 1001;
                        if (levelGameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                        {
                            levelGameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
                        }
                    } }, true);
    }

    /// <summary>
    /// Same as experienceAddAnimation for the prosperity panel, except that the delayed callback
    /// drops it to order 1000.
    /// </summary>
    public void prosperityAddAnimation()
    {
        prosperityGameObject.SetActive(true);
        if (prosperityGameObject.GetComponentInChildren<Canvas>() != null)
        {
            prosperityGameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
            prosperityGameObject.GetComponentInChildren<Canvas>().sortingOrder = 1020;
            if (prosperityGameObject.GetComponentInChildren<GraphicRaycaster>() != null)
            {
                prosperityGameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
            }
        }
        Timer.AddDelayFunc(3f, () => { if (prosperityGameObject.GetComponentInChildren<Canvas>() != null)
            {
                prosperityGameObject.GetComponentInChildren<Canvas>().sortingLayerName = "UI";
                prosperityGameObject.GetComponentInChildren<Canvas>().sortingOrder = 1000;
                if (prosperityGameObject.GetComponentInChildren<GraphicRaycaster>() != null)
                {
                    prosperityGameObject.GetComponentInChildren<GraphicRaycaster>().enabled = true;
                }
            } }, true);
    }

    public void PeopleLevelAndProsperityEnter()
    {
        // A friend's scene never slides these panels in. The Out method has no such guard.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        // Running tweens are killed first so the new slide starts from wherever the old one
        // stopped.
        if (levelTweener != null)
        {
            levelTweener.Kill();
        }
        if (prosperityTweener != null)
        {
            prosperityTweener.Kill();
        }
        if (peopleIconTweener != null)
        {
            peopleIconTweener.Kill();
        }
        // Slides over 0.56s to X 0 for level and prosperity and -124 for the people icon. The Out
        // targets are these minus 540 (-540 and -664), so all three move the same distance.
        levelTweener = levelGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(0, 0.56f);
        prosperityTweener = prosperityGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(0, 0.56f);
        peopleIconTweener = peopleIconGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(-124, 0.56f);
    }

    public void PeopleLevelAndProsperityOut()
    {
        if (levelTweener != null)
        {
            levelTweener.Kill();
        }
        if (prosperityTweener != null)
        {
            prosperityTweener.Kill();
        }
        if (peopleIconTweener != null)
        {
            peopleIconTweener.Kill();
        }
        // Below player level 3 the prosperity panel gets no new tween. Its old one was already
        // killed, so it stays wherever that tween had left it.
        if (GamePlayerModel.UserData.Level >= 3)
        {
            prosperityTweener = prosperityGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(-540, 0.56f);
        }
        levelTweener = levelGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(-540, 0.56f);
        peopleIconTweener = peopleIconGameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(-664, 0.56f);
    }

    /// <summary>
    /// 提示和头像框
    /// </summary>
    public void TownHallChoiceToggleTip(bool result)
    {
        if (result)
        {
            // With the switch on, the people icon shows and the level and prosperity children sit
            // at their anchors.
            peopleIconGameObject.gameObject.SetActive(true);
            levelGameObject.transform.Find("Level").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            prosperityGameObject.transform.Find("Prosperity").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            prosperityGameObject.transform.Find("Prosperity/ProsperityBGImage").GetComponent<RectTransform>().anchoredPosition = new Vector2(78f, -39.4f);
        }
        else
        {
            // With the switch off, the icon is hidden. Level moves to -118.8 and Prosperity to
            // -122.1 on X, and the prosperity background moves from X 78 to 96.
            peopleIconGameObject.gameObject.SetActive(false);
            levelGameObject.transform.Find("Level").GetComponent<RectTransform>().anchoredPosition = new Vector2(-118.8f, 0f);
            prosperityGameObject.transform.Find("Prosperity").GetComponent<RectTransform>().anchoredPosition = new Vector2(-122.1f, 0f);
            prosperityGameObject.transform.Find("Prosperity/ProsperityBGImage").GetComponent<RectTransform>().anchoredPosition = new Vector2(96f, -39.4f);
        }
    }
}
