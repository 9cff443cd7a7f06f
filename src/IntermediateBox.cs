/*
 * Drives the view of one intermediate-order box. Assigning BoxData rewires the event subscriptions
 * and redraws either the require face (needed product, count, friend helper) or, once sent out,
 * the reward face. The static IntermediateOrderUICtrl.lastTimeChoiceBoxId marks the one box whose
 * reward spin is swapped for a hide animation, and controller pointer events restore it. The fill
 * animation drops product widgets and then drops the cover. While it runs, isPlayingFillAnimation
 * and shouldFillAnimContinue suppress redraws, and StopFillBoxAnimation cancels it.
 */
using System;
using RALREREL;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Random = UnityEngine.Random;

public class IntermediateBox : MonoBehaviour
{
    /// <summary>
    /// These are raised by OnRequireBoxPressDown, OnRewardBoxPointerDown and
    /// OnRewardBoxPointerEnter, and only when a listener is attached.
    /// </summary>
    public Action<IntermediateBox> Event_RequireBoxPointerDown;
    public Action<IntermediateBox> Event_RewardBoxPointerDown;
    public Action<IntermediateBox> Event_RewardBoxPointerEnter;

    public Image requireBoxImage;
    public Image rewardBoxImage;

    // 动画播放时: 产品的飞出效果的父节点
    public Transform dropAnimationParent;

    public GameObject requireBoxFilled;
    public GameObject requireBoxCanFillTip;

    public GameObject requireFriendFilledMask;
    public GameObject requireSelfFilledMask;

    public GameObject rewardBoxDoubleEffect;

    // IntermediateRewardDict, 用来计算每个奖品的本来Position
    public IntermediateRwardReel selfReelData;

    // 波纹父节点: 显示所需产品
    public CanvasGroup requireInfo;
    public Image requireBoxItemImage;
    public Image rewardBoxItemImage;

    public Text requireCountText;
    public Text rewardCountText;

    public GameObject HelpFriendMessage; // 帮助订单 显示好友头像和名字
    public Image PeopleImage;
    public Text PeopleName;

    public SkeletonGraphic rewardSpinAnimation; //箱子
    public Image rewardImage; // 产品
    public Animator rewardImageAnimator;
    private Tweener selfRewardTweener;

    private IntermediateBoxData boxData;
    /// <summary>
    /// Holds the cover-drop sequence so it can be killed. isPlayingFillAnimation makes
    /// RefreshBoxData skip, and clearing shouldFillAnimContinue cuts the drop coroutine short.
    /// </summary>
    private Sequence boxFillAnimSequence;
    private bool shouldFillAnimContinue;
    private bool isPlayingFillAnimation;

    /// <summary>
    /// 绑定的数据, 改变数据时， 刷新画面
    /// </summary>
    public IntermediateBoxData BoxData
    {
        get
        {
            return boxData;
        }
        set
        {
            
            // Removing before adding keeps each static handler subscribed once, however many times
            // BoxData is assigned; removing a handler that is not attached does nothing.
            IntermediateOrderUICtrl.Event_IntermediatePointerDown -= Event_IntermediatePointerDown;
            IntermediateOrderUICtrl.Event_IntermediatePointerDownEnter -= Event_IntermediatePointerDownEnter;
            IntermediateOrderUICtrl.Event_IntermediatePointerDownOut -= Event_IntermediatePointerDownOut;
            IntermediateOrderUICtrl.Event_IntermediatePointerDown += Event_IntermediatePointerDown;
            IntermediateOrderUICtrl.Event_IntermediatePointerDownEnter += Event_IntermediatePointerDownEnter;
            IntermediateOrderUICtrl.Event_IntermediatePointerDownOut += Event_IntermediatePointerDownOut;

            // The previous data's events are unhooked first, so a box that is no longer bound
            // cannot redraw this widget.
            if (boxData != null)
            {
                boxData.Event_IsFilledByFriendChanged -= BoxData_Event_DataChanged;
                boxData.Event_IsEmptyChanged -= BoxData_Event_IsEmptyChanged;
                boxData.Event_IsDoubleChanged -= BoxData_Event_DataChanged;
                boxData.Event_IsSendOutChanged -= BoxData_Event_IsSendOutChanged;
                if (boxData.RequiredWareHouseItem != null)
                {
                    boxData.RequiredWareHouseItem.Event_CountChanged -= RequiredItem_Event_NumberChanged;
                }
            }

            boxData = value;

            if (boxData != null)
            {
                // Both refreshes run before the events are hooked. On the unsent path
                // RefreshBoxData reads RequiredWareHouseItem.Sprite and
                // RewardWareHouseItem.Sprite, so both items must be set by then.
                RefreshBoxData();
                RefreshRequireInfo();

                boxData.Event_IsFilledByFriendChanged += BoxData_Event_DataChanged;
                boxData.Event_IsEmptyChanged += BoxData_Event_IsEmptyChanged;
                boxData.Event_IsDoubleChanged += BoxData_Event_DataChanged;
                boxData.Event_IsSendOutChanged += BoxData_Event_IsSendOutChanged;
                if (boxData.RequiredWareHouseItem != null)
                {
                    // This runs after RefreshBoxData, so its tip and count visibility replaces
                    // what RefreshBoxData set.
                    RefreshWareHouseItemData();
                    boxData.RequiredWareHouseItem.Event_CountChanged += RequiredItem_Event_NumberChanged;
                }
            }
        }
    }


    private void Start()
    {
    }

    private void OnDisable()
    {
        // 若播放动画被中断
        if (boxFillAnimSequence != null)
        {
            // Kill without completing does not run the sequence's OnComplete callback, so the
            // flags it would reset are left as they are here.
            boxFillAnimSequence.Kill();
            boxFillAnimSequence = null;
        }
    }

    public void CollectRewardBoxItems()
    {
        rewardBoxItemImage.gameObject.SetActive(false);
        rewardCountText.gameObject.SetActive(false);

        // Setting IsEmpty raises Event_IsEmptyChanged, which runs the full refresh chain through
        // BoxData_Event_IsEmptyChanged.
        boxData.IsEmpty = true;
    }

    public void Event_IntermediatePointerDownEnter()
    {
        rewardSpinAnimation.gameObject.SetActive(false);
    }
    public void Event_IntermediatePointerDownOut()
    {
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            if (!BoxData.IsSendOut) 
            {
                rewardSpinAnimation.gameObject.SetActive(true);
                // The loop restarts after a random delay of 0.1 to 0.6 s, which staggers its start
                // across boxes. The sprite is set at once, before the delay ends.
                Timer.AddDelayFunc(Random.Range(0.1f,0.6f), ()=>{
                    rewardSpinAnimation.AnimationState.SetAnimation(0, "working-1", true);
                    rewardImage.GetComponent<Animator>().SetTrigger("run");
                },true);
                rewardImage.sprite = BoxData.RewardWareHouseItem.Sprite;

            } 
        }
        else
        {
            rewardSpinAnimation.gameObject.SetActive(false);
        }
    }

    public void Event_IntermediatePointerDown(int index)
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            rewardSpinAnimation.gameObject.SetActive(false);
            return;
        }
        // Only index -1 is handled outside friend mode. Even then, only the box recorded in
        // lastTimeChoiceBoxId restarts its loop and clears the selection.
        if (index == -1)
        {
            
            if (!BoxData.IsSendOut) 
            {
                if (IntermediateOrderUICtrl.lastTimeChoiceBoxId == BoxData.BoxID)
                {
                    PlayRewardSpinAnimation();
                    IntermediateOrderUICtrl.lastTimeChoiceBoxId = -1;
                }
            } 
            else 
            {
                rewardSpinAnimation.gameObject.SetActive(false);
            }
        }
    }

    public void OnRequireBoxPressDown()
    {
        if (Event_RequireBoxPointerDown != null)
        {
            Event_RequireBoxPointerDown.Invoke(this);
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                rewardSpinAnimation.gameObject.SetActive(false);
                
            }
            else
            {
                // Hands the selection over. For example, if box 2 was selected and box 5 is
                // pressed, box 2 resumes its loop through BoxDict, lastTimeChoiceBoxId becomes 5
                // and box 5 plays its hide animation. Pressing the same box again restarts its
                // loop and then hides it at once. The BoxDict lookup needs the recorded id to be a
                // key.
                if (IntermediateOrderUICtrl.lastTimeChoiceBoxId != -1)
                {
                    IntermediateOrderUICtrl.instance.BoxDict[ IntermediateOrderUICtrl.lastTimeChoiceBoxId].PlayRewardSpinAnimation();
                }
                IntermediateOrderUICtrl.lastTimeChoiceBoxId = (int)BoxData.BoxID;
                OutRewardSpinAnimation();
            }
        }
    }

    public void OutRewardSpinAnimation()
    {
       
        rewardSpinAnimation.gameObject.SetActive(true);
        
        // Plays once (loop false), unlike the looping "working-1" used by PlayRewardSpinAnimation.
        rewardSpinAnimation.AnimationState.SetAnimation(0, "working-2", false);
        if(BoxData != null)
            rewardImage.sprite = BoxData.RewardWareHouseItem.Sprite;
        rewardImage.GetComponent<Animator>().Play("hide");
        
    }

    public void PlayRewardSpinAnimation()
    {
        rewardSpinAnimation.gameObject.SetActive(true);
        rewardSpinAnimation.AnimationState.SetAnimation(0, "working-1", true);
        rewardImage.sprite = BoxData.RewardWareHouseItem.Sprite;
        // Play switches the animator straight to "run", whereas other paths queue it with
        // SetTrigger.
        rewardImage.GetComponent<Animator>().Play("run");
        
    }

    public void OnRewardBoxPointerDown()
    {
        if (Event_RewardBoxPointerDown != null)
        {
            Event_RewardBoxPointerDown.Invoke(this);
        }
    }

    public void OnRewardBoxPointerEnter()
    {
        if (Event_RewardBoxPointerEnter != null)
        {
            Event_RewardBoxPointerEnter.Invoke(this);
        }
    }
    
    public void StopFillBoxAnimation()
    {
        if (boxFillAnimSequence != null)
        {
            boxFillAnimSequence.Kill();
            boxFillAnimSequence = null;
        }

        // With shouldFillAnimContinue false, the running coroutine spawns no more widgets and
        // starts no cover sequence. It still waits out its remaining drop intervals and, outside
        // friend mode, restarts the spin at the end.
        isPlayingFillAnimation = false;
        shouldFillAnimContinue = false;
    }

    /// <summary>
    /// 刷新 3： 箱子的基本数据
    /// </summary>
    private void RefreshBoxData()
    {
        // While the fill animation plays, redraws raised by data changes are ignored so they do
        // not replace the animated box.
        if (isPlayingFillAnimation)
        {
            return;
        }

        // An unsent box shows the require face, and a sent-out box shows the reward face.
        if (!boxData.IsSendOut)
        {
            rewardBoxImage.gameObject.SetActive(false);
            requireBoxImage.gameObject.SetActive(true);

            // 需求
            requireBoxItemImage.sprite = boxData.RequiredWareHouseItem.Sprite;
            requireBoxItemImage.SetNativeSize();

            // 一般情况下的 box 贴图
            if (boxData.IsRequireFriendHelp)
            {
                requireFriendFilledMask.SetActive(true);
                requireSelfFilledMask.SetActive(false);
                requireBoxImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPort_help_box_icon");
                requireBoxImage.SetNativeSize();
            }
            else
            {
                requireFriendFilledMask.SetActive(false);
                requireSelfFilledMask.SetActive(true);
                requireBoxImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPort_box");
                requireBoxImage.SetNativeSize();
            }
            // The helper block below sets this again, so its value is final only for boxes without
            // a shown helper.
            requireBoxFilled.SetActive(!boxData.IsEmpty);

            // 需求产品的数量
            var requiredProductId = boxData.NeedProductId;
            var requiredCount = boxData.NeedProductCount;

            requireCountText.text = string.Format("x{0}", requiredCount);
            // 当前是否可以交付
            requireBoxCanFillTip.SetActive(false);
            if (boxData.IsEmpty && GameData.curPlayerModel != PlayerModel.FirendModel && boxData.RequiredWareHouseItem != null)
            {
                if (boxData.RequiredWareHouseItem.Count >= requiredCount)
                {
                    requireBoxCanFillTip.SetActive(true);
                    requireCountText.gameObject.SetActive(false);
                }
                else
                {
                    requireCountText.gameObject.SetActive(true);
                }   
            }
                
            // The spin is started and then hidden again in friend mode, so the reward sprite and
            // animator state are still set.
            rewardSpinAnimation.gameObject.SetActive(true);
            
            rewardSpinAnimation.AnimationState.SetAnimation(0, "working-1", true);
            rewardImage.GetComponent<Animator>().SetTrigger("run");
            rewardImage.sprite = boxData.RewardWareHouseItem.Sprite;
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                rewardSpinAnimation.gameObject.SetActive(false);
            }
            // The helper panel shows only for a filled friend-help box with a nonzero HelperId. A
            // positive HelperIcon picks a built-in avatar; otherwise the head image is loaded from
            // HelperUrl, with "picture_default" as the fallback.
            if (!boxData.IsEmpty && boxData.IsRequireFriendHelp && boxData.HelperId != 0)
            {
                if (boxData.HelperIcon > 0)
                {
                    PeopleImage.sprite = ComUtil.GetAvatarSpriteByAvatarID(boxData.HelperIcon);
                }
                else
                {
                    IconLoadCache.LoadHeadImage(boxData.HelperIcon, boxData.HelperUrl, PeopleImage, "picture_default");
                }
                
                PeopleName.text = boxData.HelperName;
                requireBoxFilled.SetActive(false);
                HelpFriendMessage.SetActive(true);
            } else {
                requireBoxFilled.SetActive(!boxData.IsEmpty);
                HelpFriendMessage.SetActive(false);
            }
        }
        else
        {
            rewardSpinAnimation.gameObject.SetActive(false);
            requireBoxImage.gameObject.SetActive(false);
            rewardBoxImage.gameObject.SetActive(true);

            // The reward item and its count show only while IsEmpty is false;
            // CollectRewardBoxItems sets it true after the reward is taken.
            rewardBoxItemImage.gameObject.SetActive(!boxData.IsEmpty);
            rewardCountText.gameObject.SetActive(!boxData.IsEmpty);

            // 奖品的数量
            var rewardCount = boxData.RewardProductCount;
            rewardCountText.text = string.Format("x{0}", rewardCount);
            
            rewardBoxItemImage.sprite = boxData.RewardWareHouseItem.Sprite;
            rewardBoxItemImage.SetNativeSize();

            rewardBoxDoubleEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike RefreshBoxData, this sets both the tip and the count in every case. It reads
    /// RequiredWareHouseItem.Count, so that item must be non-null.
    /// </summary>
    private void RefreshWareHouseItemData()
    {
        // 当前是否可以交付
        var requiredCount = boxData.NeedProductCount;
        if (boxData.RequiredWareHouseItem.Count >= requiredCount
           && boxData.IsEmpty && GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            requireBoxCanFillTip.SetActive(true);
            requireCountText.gameObject.SetActive(false);
        }
        else
        {
            requireBoxCanFillTip.SetActive(false);
            requireCountText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新： 需求产品情报
    /// </summary>
    private void RefreshRequireInfo()
    {
        // This is skipped only while the animation is both running and not stopped. Once the cover
        // sequence completes, or StopFillBoxAnimation clears both flags, it runs again.
        if (isPlayingFillAnimation && shouldFillAnimContinue)
        {
            return;
        }

        requireInfo.gameObject.SetActive(boxData.IsEmpty);
        requireInfo.transform.localRotation = Quaternion.identity;
		requireInfo.transform.localPosition = new Vector3( -42.8f, 32.2f, 0 );
        // The true argument includes inactive children, so every Graphic under requireInfo is
        // reset to white along with the transform.
        var graphics = requireInfo.GetComponentsInChildren<Graphic>(true);
        foreach (var graphic in graphics)
        {
            graphic.color = Color.white;
        }
    }

    // 刷新 2： 一般情况下的 box 贴图
    private void BoxData_Event_DataChanged(IntermediateBoxData obj)
    {

        RefreshBoxData();
        
    }

    // 刷新 1
    private void BoxData_Event_IsSendOutChanged(IntermediateBoxData obj)
    {
        RefreshBoxData();
    }

    // 刷新 5
    private void BoxData_Event_IsEmptyChanged(IntermediateBoxData obj)
    {
        // The order matters: RefreshBoxData runs after the warehouse check, so on the unsent path
        // its tip and count settings are the ones that stay.
        RefreshWareHouseItemData();
        RefreshBoxData();
        RefreshRequireInfo();
    }

    private void RequiredItem_Event_NumberChanged(WarehouseItemData obj, int changeCount)
    {
        // A stock change can only change whether the box can be filled, so only the tip and count
        // are refreshed.
        RefreshWareHouseItemData();
    }

    /// <summary>
    /// 播放 箱子变成 绿色 动画 -- 掉东西到箱子上, 然后掀开盖子
    /// </summary>
    public void PlayBoxFilledAnimation()
    {
        // Unity cannot start a coroutine on an inactive object, so an inactive box skips the
        // animation.
        if (gameObject.activeInHierarchy)
        {
            rewardSpinAnimation.gameObject.SetActive(false);
            StartCoroutine(DoPlayBoxFilledAnimation());
        }
    }

    private System.Collections.IEnumerator DoPlayBoxFilledAnimation()
    {
        isPlayingFillAnimation = true;
        shouldFillAnimContinue = true;
        // At most 10 widgets drop; for example, a need of 25 drops 10 and a need of 3 drops 3. A
        // need of zero or less skips straight to the cover drop.
        int dropCount = Mathf.Min(10, boxData.NeedProductCount); // 最多10个

        for (int i = 0; i < dropCount; i++)
        {
            if (shouldFillAnimContinue)
            {
                SoundMgr.Instance.PlaySound("completebox");

                // Each pooled widget starts 150 units above the box at 0.65 scale, tweens down 150
                // over the drop time and is returned through DesGameObject when the tween
                // completes.
                var widget = EntranceSceneCtrl.Instance.simplePool.GetGo<ProductWidget>();
                widget.image.sprite = boxData.RequiredWareHouseItem.Sprite;
                widget.image.SetNativeSize();
                widget.transform.SetParent(dropAnimationParent);
                widget.transform.localScale = Vector3.one * 0.65f;
                widget.transform.localPosition = new Vector3(0, 150, 0);

                var tweener = DOTweenUtil.PlayProductWidgetDropToBoxAnimation(widget, 150, GameData.IntermediateOrderDropTime);
                tweener.OnComplete(() =>
                {
                    widget.DesGameObject();
                });
            }

            // The wait happens even after a stop, so a cancelled run still lasts dropCount
            // intervals.
            yield return new WaitForSeconds(GameData.IntermediateOrderDropTime);
        }

        if (shouldFillAnimContinue)
        {
            boxFillAnimSequence = DOTweenUtil.PlayBoxCoverDropAnimation(requireInfo.transform);
            boxFillAnimSequence.OnComplete(() =>
            {
                // Only this completion clears isPlayingFillAnimation after a full run, so
                // RefreshBoxData stays suppressed until the cover finishes.
                isPlayingFillAnimation = false;
                RefreshRequireInfo();
            });
        }
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            rewardSpinAnimation.gameObject.SetActive(true);
            rewardSpinAnimation.AnimationState.SetAnimation(0, "working-1", true);
            rewardImage.sprite = BoxData.RewardWareHouseItem.Sprite;
            rewardImage.GetComponent<Animator>().SetTrigger("run");
        }
        
    }
    

}
