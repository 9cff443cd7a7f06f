/*
 * Animates a row of factory production boxes in a Unity UI. It places FactoryBox slots, plays
 * Spine skeleton and Animator states on them, and moves them with DOTween as products are queued,
 * filled, produced and collected. InitFactory builds or reuses the boxes from a
 * FactoryBuildingData and lays them out, and GetSomeitems puts a product into the first idle slot.
 * The BOX_PRODUCE_OVER event leads into BuiltProductOk, which starts a chain of Spine animations
 * through HandleTrackEntryDelegate: finish, then new, then GetBoxOver. That chain rotates the
 * finished box to the back and brings the next one forward. Slot 0 is the producing box at
 * PRODUCED_SPINE_POS, waiting boxes run from WAIT_START_POS at WAIT_BOX_SPACE steps, and
 * isAnimationRun together with factoryIndex guard actions and delayed callbacks during these
 * transitions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Packs the box, the Spine animation just played and the seconds to wait for it into one object,
/// so HandleTrackEntryDelegate can take them as its single argument.
/// </summary>
public class CoroutineAnimaStruct
{
    public FactoryBox box;
    public float animWaitTime;
    /// <summary>
    /// Matched by name in HandleTrackEntryDelegate; any name other than new, finish, lineup or
    /// start makes that coroutine end at once without waiting or acting.
    /// </summary>
    public string nextAnimation = string.Empty;
    public CoroutineAnimaStruct(FactoryBox _box, string _nextAnimation, float _animWaitTime)
    {
        box = _box;
        nextAnimation = _nextAnimation;
        animWaitTime = _animWaitTime;
    }
}
/// <summary>
/// Receives BOX_PRODUCE_OVER through HandleEvent. AnimaString is indexed throughout as 0 working, 1
/// finish, 2 lineup, 4 start, 5 queue and 6 empty, while new is played by its literal name.
/// </summary>
public class FactoryUI_AnimationComponents : EventNode, IEventListener
{
    /// <summary>
    /// 动作顺序
    /// </summary>
    string[] AnimaString = new string[] { "working", "finish", "lineup", "new", "start", "queue", "empty" };
    /// <summary>
    /// 是否执行动画
    /// </summary>
    public bool isAnimationRun = true;
    /// <summary>
    /// Width added to the scale panel for each box counted in UpdateFactoryScale.
    /// </summary>
    private const float BOX_WIDE = 135f;
    private const float BOX_Y_POS = -24.89998f;
    private const float PRODUCED_SPINE_POS = 72.3f;//"已生产"spine的位置
    private const float WAIT_START_POS = 310f;       //"空"spine的开始位置
    private const float WAIT_BOX_SPACE = 138f; //每个空格子之间的距离

    /// <summary>
    /// Base panel size before box widths are added; only the width grows.
    /// </summary>
    private readonly Vector2 INIT_LENGHT = new Vector2(400, 100);
    /// <summary>
    /// 判断是否当前有动画正在播放
    /// </summary>
    bool boxIsMove = false;

    /// <summary>
    /// Pool of flying product icons; HarvesProPoolGet takes from the front and a one-second timer
    /// puts each icon back.
    /// </summary>
    List<Image> harverPrefabPool = new List<Image>();
    /// <summary>
    /// 当前操作类型
    /// </summary>
    int GetBoxType = 0;

    /// <summary>
    /// Box views in display order, read alongside currentFactoryData.BoxDataList at the same index;
    /// index 0 is the producing slot.
    /// </summary>
    List<FactoryBox> curBoxList = new List<FactoryBox>();

    /// <summary>
    /// The idle box currently previewing a product from ReadyToBuiltBox; while it is set, further
    /// previews are ignored until ExitReadyToBuiltBox clears it.
    /// </summary>
    private FactoryBox readyBuiltGame = null;

    /// <summary>
    /// Callers pass the current value into GetSomeitems, and OnDisable increments it, so delayed
    /// callbacks holding an older value return without touching the boxes.
    /// </summary>
    public int factoryIndex;    //工厂编号，用于防止删除功能后执行新的工厂回调

    /// <summary>
    /// 配置预设
    /// </summary>
    public FactoryBox InitPredef = null;
    /// <summary>
    /// 列表父物体
    /// </summary>
    public Transform ListParent = null;
    /// <summary>
    /// 缩放挡板物体
    /// </summary>
    public RectTransform FactoryScale = null;
    /// <summary>
    /// 当前配置中最大数
    /// </summary>
    public int currentMaxMount = 0;
    /// <summary>
    /// 当前对应模型数据
    /// </summary>
    public FactoryBuildingData currentFactoryData = null;

    /// <summary>
    /// Fetched lazily by CheckSelfExists from the same GameObject; InitFactory calls that first, so
    /// methods using Self depend on InitFactory having run.
    /// </summary>
    private FactoryUICtrl Self;

    /// <summary>
    /// 两个图片交换标志位
    /// </summary>
    private bool currentPostionState = false;
    /// <summary>
    /// 这个空子可以为Text赋值，射出物品
    /// </summary>
    public RectTransform ZaiMen;
    /// <summary>
    /// 拷贝的空白框
    /// </summary>
    public Image harvesPrefab;

    /// <summary>
    /// Holds the icon most recently sent flying by AddWaitProuct.
    /// </summary>
    public GameObject AddGame;
    /// <summary>
    /// 工厂按钮将改变的图片
    /// </summary>
    public Sprite[] FactoryButton;

    private static TweenCallback nt;

    /// <summary>
    /// One stored tween per box position, six slots, so ClearUI, OnDisable and BuiltProductOk can
    /// kill movements that are still running.
    /// </summary>
    Tweener[] currentBoxTweenerArray = new Tweener[6];

    /// <summary>
    /// Assigned in Awake, so it refers to the instance that woke last.
    /// </summary>
    public static FactoryUI_AnimationComponents instance { get; private set; }
    /// <summary>
    /// Registers with the UI event manager and subscribes to BOX_PRODUCE_OVER so HandleEvent
    /// receives production-finished notices.
    /// </summary>
    public void Awake()
    {
        instance = this; 
        UIEventManger.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[] {
            EventID.BOX_PRODUCE_OVER
        }, this);
    }
    public void OnDestroy()
    {
        // Detaching is skipped when the manager instance is already null.
        if (UIEventManger.Instance != null)
        {
            UIEventManger.Instance.DetachEventNode(this);
            DetachEventListener(new ushort[] {
                EventID.BOX_PRODUCE_OVER
            }, this);
        }
    }
    /// <summary>
    /// 播放动画，
    /// </summary>
    /// <param name="param1"></param>
    public IEnumerator HandleTrackEntryDelegate(object param1)
    {
        // Waits animWaitTime, which is the end time of the Spine animation just set, and then
        // plays what follows it. The cast requires param1 to be a CoroutineAnimaStruct.
        CoroutineAnimaStruct boxStruct = (CoroutineAnimaStruct)param1;
        SkeletonGraphic boxSkeleton = boxStruct.box.boxSkeletonAnimator;
        // After new ends, the box loops empty, queue actions are allowed again, and GetBoxOver
        // runs with type 0 to bring the next running box forward and refresh the status.
        if (boxStruct.nextAnimation == "new")
        {
            yield return new WaitForSeconds(boxStruct.animWaitTime);
            TrackEntry trackEntry_C = boxSkeleton.AnimationState.SetAnimation(0, "empty", true);

            boxStruct.box.boxAnimator.Play("Init");
            isAnimationRun = true;


            currentPostionState = true;
            GetBoxOver();
        }

        // Plays new once and chains another run of this coroutine to wait for its end. It then
        // rotates the finished box to the back and lays all boxes out as waiting slots.
        if (boxStruct.nextAnimation == "finish")
        {
            yield return new WaitForSeconds(boxStruct.animWaitTime);
            TrackEntry trackEntry_C = boxSkeleton.AnimationState.SetAnimation(0, "new", false);
            CoroutineAnimaStruct newStruct = new CoroutineAnimaStruct(boxStruct.box, "new", trackEntry_C.AnimationEnd);
            base.StartCoroutine("HandleTrackEntryDelegate", newStruct);

            boxStruct.box.boxAnimator.Play("Down");

            currentPostionState = false;
            // The layout change happens right away, while the chained wait for new is still
            // pending.
            InitDaterSendToSystem();
        }

        if (boxStruct.nextAnimation == "lineup")
        {
            yield return new WaitForSeconds(boxStruct.animWaitTime);
            TrackEntry trackEntry_C = boxSkeleton.AnimationState.SetAnimation(0, "queue", true);
            boxStruct.box.boxAnimator.Play("Init");
        }

        // Once start ends, the first data slot is marked running and started, its mask and
        // highlight are hidden, and working loops. It updates BoxDataList[0] and BoxList[0] rather
        // than boxStruct.box.
        if (boxStruct.nextAnimation == "start")
        {
            yield return new WaitForSeconds(boxStruct.animWaitTime);
            currentFactoryData.BoxDataList[0].Status = RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_RUNNING;
            currentFactoryData.BoxDataList[0].IsStart = true;

            currentFactoryData.BoxList[0].boxMask.SetActive(false);
            currentFactoryData.BoxList[0].boxHighlight.SetActive(false);

            TrackEntry trackEntry_C = boxSkeleton.AnimationState.SetAnimation(0, "working", true);
            currentPostionState = true;

            boxStruct.box.boxAnimator.Play("ProuctIcon");
        }
    }

    /// <summary>
    /// 关闭的时候的前置操作
    /// </summary>
    public void ClearUI()
    {
        // Stops name-started runs of the animation coroutine and kills every stored tween with
        // Kill(false), so none of their OnComplete callbacks run.
        base.StopCoroutine("HandleTrackEntryDelegate");
        for (int i = 0; i < 6; i++)
        {
            if (currentBoxTweenerArray[i] != null)
            {
                currentBoxTweenerArray[i].Kill(false);
            }
        }
    }
    /// <summary>
    /// 初始化工厂，初始化工厂信息
    /// </summary>
    /// <param name="_data"></param>
    public void InitFactory(FactoryBuildingData _data)
    {
        // AllowsNumber sets how many boxes are shown. With five boxes on screen and AllowsNumber
        // 3, the loop below destroys the first two, and the remaining three are reset and bound to
        // BoxDataList[0..2].
        currentMaxMount = _data.AllowsNumber;
        isAnimationRun = true;
        currentFactoryData = _data;
        CheckSelfExists();
        UpdateFactoryScale();
        // Surplus boxes are removed from the front of the list.
        while ((curBoxList.Count >= 1) && (curBoxList.Count > currentMaxMount))
        {
            FactoryBox temp = curBoxList[0];
            curBoxList.RemoveAt(0);
            GameObject.Destroy(temp.gameObject);
        }

        // BoxDataList must hold at least currentMaxMount entries, because each box is bound by
        // index.
        for (int i = 0; i < currentMaxMount; i++)
        {
            if (curBoxList.Count > i)
            {
                curBoxList[i].boxAnimator.Play("Init");
                curBoxList[i].BoxData = currentFactoryData.BoxDataList[i];
                curBoxList[i].transform.localPosition = Vector3.one;

                curBoxList[i].boxMask.gameObject.SetActive(false);
                curBoxList[i].boxHighlight.gameObject.SetActive(false);
                curBoxList[i].maskProImage.enabled = false;
            }
            else
            {
                // A new box gets its scale reset to one after parenting.
                FactoryBox newGame = UnityEngine.Object.Instantiate(InitPredef) as FactoryBox;
                newGame.transform.SetParent(ListParent);
                newGame.BoxData = currentFactoryData.BoxDataList[i];
                curBoxList.Add(newGame);
                newGame.transform.localScale = Vector3.one;
            }
        }

        // The status passed to BoxStatusChanged is 1 when production can continue and 2 when the
        // product list is full.
        bool isContinueProduction = IsContinueProduction();
        int index = 0;
        if (isContinueProduction)
        {
            index = 1;
        }
        else
        {
            index = 2;
        }

        // With slot 0 running, it sits at the produced position and the others start at
        // WAIT_START_POS: box 1 at 310, box 2 at 448, box 3 at 586.
        if (currentFactoryData.BoxDataList[0].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
        {
            currentPostionState = true;
            curBoxList[0].boxRectTransform.localPosition = new Vector2(PRODUCED_SPINE_POS, BOX_Y_POS);
            curBoxList[0].SetProductIcon(currentFactoryData.BoxDataList[0].ProId);//首位送入信息
            // A started box loops working; a running box that has not started shows queue until
            // GetBoxOver starts it.
            if (currentFactoryData.BoxDataList[0].IsStart == true)
            {
                PlayeAnimationWithLiset(curBoxList[0], AnimaString[0]);
                curBoxList[0].boxAnimator.Play("ProuctIcon");
            }
            else
            {
                PlayeAnimationWithLiset(curBoxList[0], AnimaString[5]);
            }

            for (int i = 1; i < curBoxList.Count; i++)
            {
                if (currentFactoryData.BoxDataList[i].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_WAITING)
                {
                    PlayeAnimationWithLiset(curBoxList[i], AnimaString[5]);
                    curBoxList[i].SetProductIcon(currentFactoryData.BoxDataList[i].ProId);//多个空白送入信息
                }
                else
                {
                    curBoxList[i].ProduceIconImageEnable();
                    PlayeAnimationWithLiset(curBoxList[i], AnimaString[6]);
                }
                curBoxList[i].boxRectTransform.localPosition = new Vector2(WAIT_START_POS + (i - 1) * WAIT_BOX_SPACE, BOX_Y_POS);
            }
            Self.BoxStatusChanged(index);
        }
        else
        {
            // When nothing is running, every box is shown empty at 310 + i * 138 and the status is
            // reset to 0.
            currentPostionState = false;
            List<int> productionsIDs = currentFactoryData.ProList;
            for (int i = 0; i < curBoxList.Count; i++)
            {
                PlayeAnimationWithLiset(curBoxList[i], AnimaString[6]);
                curBoxList[i].boxRectTransform.localPosition = new Vector2(WAIT_START_POS + i * WAIT_BOX_SPACE, BOX_Y_POS);
                curBoxList[i].ProduceIconImageEnable();
                // With six or more product entries the data indices shift up by one, so box 0 gets
                // Index 1.
                if (productionsIDs.Count >= 6)
                {
                    curBoxList[i].BoxData.Index = i + 1;
                }
                else
                {
                    curBoxList[i].BoxData.Index = i;
                }
            }
            Self.BoxStatusChanged(0);
        }
        // Assigning the list shares its reference with the data object, so later changes to
        // curBoxList, such as the rotation in InitDaterSendToSystem, also show through BoxList.
        currentFactoryData.BoxList = curBoxList;
    }
    /// <summary>
    /// 添加当前记录的模拟箱子
    /// </summary>
    public void AddWaitProuct(int proId, Vector3 Postion)
    {
        // Takes a pooled icon at the given world position and flies it for one second to the free
        // product slot reported by FactoryUICtrl, then asks that controller to refresh its product
        // list. The pool reclaims the icon after the same one second.
        GameObject waitingSpine = HarvesProPoolGet(Postion, proId).gameObject;

        AddGame = waitingSpine;
        Vector3 Des = FactoryUICtrl.Instance.ReturnProductFreePos();
        waitingSpine.transform.DOMove(Des, 1).OnComplete(() => { FactoryUICtrl.Instance.RefreshProList(); });
    }
    /// <summary>
    /// 返回是否继续生产
    /// </summary>
    /// <returns></returns>
    public bool IsContinueProduction()
    {
        // Production can continue while there are fewer than six product entries or any entry is
        // 0. For example, [3, 0, 5, 2, 7, 1] gives true, and six nonzero ids give false.
        if (currentFactoryData.ProList.Count < 6)
        {
            return true;
        }
        for (int i = 0; i < currentFactoryData.ProList.Count; i++)
        {
            if (currentFactoryData.ProList[i] == 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 加箱子动画
    /// </summary>
    public void AddOneMountFactory()
    {


        ///这里调用管理器----将会让数据增加一个
        EntranceSceneCtrl.Instance.SendEvent(EventID.UP_DATE_HARVEST_NUMBER, currentFactoryData.Grid);
        // The allowed count is read again from player data right after the update event is sent,
        // not incremented locally.
        currentMaxMount = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(currentFactoryData.Grid).mAllowsNumber;
        // Counts above six add no box, and at exactly six the add button is hidden to match that
        // cap.
        if (currentMaxMount <= 6)
        {
            if (currentMaxMount == 6)
            {
                Self.addBoxButton.gameObject.SetActive(false);
            }
            else
            {
                Self.addBoxButton.gameObject.SetActive(true);
            }
            //Instantiate一个对象
            FactoryBox newGame = UnityEngine.Object.Instantiate(InitPredef) as FactoryBox;
            // Binds the new box to the last allowed data entry; with a new count of 4 it uses
            // BoxDataList[3].
            newGame.BoxData = currentFactoryData.BoxDataList[currentMaxMount - 1];
            newGame.transform.SetParent(ListParent);
            curBoxList.Add(newGame);

            // The new box starts one spacing to the right of the previous last box, so at least
            // one box must already exist. The tween below then slides it into place.
            curBoxList[curBoxList.Count - 1].boxRectTransform.localPosition = new Vector2(curBoxList[curBoxList.Count - 2].boxRectTransform.localPosition.x + WAIT_BOX_SPACE, BOX_Y_POS);
            // When slot 0 is out at the produced position the waiting row is one shorter, so the
            // new box goes to index Count - 2. With four boxes it lands at 310 + 2 * 138 = 586
            // instead of 724.
            if (currentPostionState == false)
            {
                curBoxList[curBoxList.Count - 1].boxRectTransform.DOLocalMove(new Vector2(WAIT_START_POS + (curBoxList.Count - 1) * WAIT_BOX_SPACE, BOX_Y_POS), 0.5f);
            }
            else if (currentPostionState == true || currentFactoryData.BoxDataList[0].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
            {
                curBoxList[curBoxList.Count - 1].boxRectTransform.DOLocalMove(new Vector2(WAIT_START_POS + (curBoxList.Count - 2) * WAIT_BOX_SPACE, BOX_Y_POS), 0.5f);
            }
            else
            {
                curBoxList[curBoxList.Count - 1].boxRectTransform.DOLocalMove(new Vector2(WAIT_START_POS + (curBoxList.Count - 1) * WAIT_BOX_SPACE, BOX_Y_POS), 0.5f);
            }
            curBoxList[curBoxList.Count - 1].boxRectTransform.localScale = Vector3.one;//工厂配置子物体放反，故需要还原
            PlayeAnimationWithLiset(curBoxList[curBoxList.Count - 1], AnimaString[6]);
            UpdateFactoryScale();
        }
    }
    /// <summary>
    /// 更新缩放挡版大小
    /// </summary>
    private void UpdateFactoryScale()
    {
        // Widens the panel by one box more than the box count, capped at six widths. Three boxes
        // give 400 + 4 * 135 = 940, while five or six both give 400 + 6 * 135 = 1210.
        int i = 0;
        if (currentMaxMount <= 5)
        {
            i = currentMaxMount + 1;
        }
        else
        { i = 6; }
        FactoryScale.sizeDelta = INIT_LENGHT + new Vector2(BOX_WIDE * i, 0);
    }
    /// <summary>
    /// 添加开工的时候动画
    /// </summary>
    public void FactoryAniamtion()
    {
        ///产出箱子的位置
        curBoxList[0].boxRectTransform.DOLocalMove(new Vector2(PRODUCED_SPINE_POS, BOX_Y_POS), 1f);//产出箱子
        // Waiting boxes shift one spacing left to fill the place slot 0 left; the loop stops
        // before the last box, so that box is not moved.
        for (int i = 1; i < curBoxList.Count - 1; i++)//后放箱子
        {
            curBoxList[i].boxRectTransform.DOLocalMove(new Vector2(WAIT_START_POS + (i - 1) * WAIT_BOX_SPACE, BOX_Y_POS), 1f);//产出箱子
        }
    }
    #region 箱子查询
    /// <summary>
    /// 准备加入产出项
    /// </summary>
    /// <param name="Key"></param>
    public void ReadyToBuiltBox(int Key)
    {
        // Ignored while a finished box is being cycled and isAnimationRun is false.
        if (!isAnimationRun)
        {
            return;
        }
        // Only the first idle box is previewed, and only when no preview is already active.
        if (readyBuiltGame == null)
        {
            for (int i = 0; i < curBoxList.Count; i++)
            {
                if (currentFactoryData.BoxDataList[i].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                {
                    readyBuiltGame = curBoxList[i];
                    curBoxList[i].boxMask.SetActive(true);
                    curBoxList[i].boxHighlight.SetActive(true);
                    curBoxList[i].SetProductIcon(Key);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 退出准备加入产出项
    /// </summary>
    public void ExitReadyToBuiltBox()
    {
        if (!isAnimationRun)
        {
            return;
        }
        // Hides the preview's mask and highlight, and the slot is cleared in every case, including
        // when it was already null.
        if (readyBuiltGame != null)
        {
            readyBuiltGame.ProduceIconImageEnable();
            readyBuiltGame.boxMask.SetActive(false);
            readyBuiltGame.boxHighlight.SetActive(false);
        }
        readyBuiltGame = null;
    }
    /// <summary>
    /// 工厂做东西操作,使用到的消耗动画
    /// </summary>
    public bool GetSomeItems()
    {
        // Lets callers check whether queueing is allowed right now without queueing anything.
        return isAnimationRun;
    }

    public bool GetSomeitems(int proId, Dictionary<WarehouseItemData, int> recipeData, bool isDiamond, int currentIndex)
    {
        // Refuses to queue while a finished box is being cycled, returning false without calling
        // the model.
        if (!isAnimationRun)
        {
            return false;
        }

        // An idle slot 0 starts production: the ingredients drop in, and after that time the box
        // slides to the produced position, the gate closes and reopens, and the waiting boxes
        // shift left.
        if (currentFactoryData.BoxDataList[0].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
        {
            //防止ready
            curBoxList[0].boxMask.SetActive(true);
            curBoxList[0].boxHighlight.SetActive(false);
            Self.BoxStatusChanged(0);
            //启动填充动画
            StartCoroutine(PlayFillBoxAnimation(recipeData, curBoxList[0]));
            // timeFactor matches the fill animation's length of one drop interval per ingredient
            // unit. A recipe of 2 of one item and 1 of another with a drop time of 0.5 gives 1.5
            // seconds.
            float timeFactor = 0;
            foreach (int cost in recipeData.Values)
            {
                timeFactor += cost * GameData.FactoryDropTime;
            }
            currentPostionState = true;
            boxIsMove = true;
            // The tween is stored so it can be killed later, and SetDelay holds it back until the
            // drops have finished.
            currentBoxTweenerArray[0] = curBoxList[0].boxRectTransform.DOLocalMoveX(PRODUCED_SPINE_POS, 1).OnComplete(() =>
            {
                // Returns if the component was disabled after this call, because factoryIndex then
                // no longer matches.
                if (currentIndex != factoryIndex) return;

                bool isContinueProduction = IsContinueProduction();
                int index = 0;
                if (isContinueProduction)
                {
                    index = 1;
                }
                else
                {
                    index = 2;
                }
                if (isContinueProduction)
                {
                    // Index 1 chains HandleTrackEntryDelegate, which marks slot 0 running and
                    // started once start ends.
                    PlayeAnimationWithLiset(curBoxList[0], AnimaString[4], 1);
                }
                Self.BoxStatusChanged(index);
                ZaiMen.DOSizeDelta(new Vector2(46, 201), 0.4f);//打开震环
                boxIsMove = false;
            }).SetDelay(timeFactor);
            // The gate's height drops to 0 now and goes back to 201 when slot 0 arrives at the
            // produced position.
            ZaiMen.DOSizeDelta(new Vector2(46, 0), 0.4f);//关闭震环
            curBoxList[0].SetProductIcon(proId);//当第一个动画声明

            // Fires at the same delay as the slide. Slot 0 plays lineup and its cargo state, then
            // each waiting box moves to 310 + (i - 1) * 138 after a further 0.3 seconds.
            Timer.AddDelayFunc(timeFactor, () =>
            {
                if (currentIndex != factoryIndex) return;
                PlayeAnimationWithLiset(curBoxList[0], AnimaString[2], 1);
                curBoxList[0].SetProductIcon(proId);
                for (int i = 1; i < curBoxList.Count; i++)
                {
                    currentBoxTweenerArray[i] = curBoxList[i].boxRectTransform.DOLocalMoveX(WAIT_START_POS + (i - 1) * WAIT_BOX_SPACE, 1).SetDelay(0.3f);
                }
            }, true);
        }
        else if (currentFactoryData.BoxDataList[0].Status != RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
        {
            // With slot 0 busy, the first idle box takes the product; if no box is idle nothing
            // animates, but the model call below still runs.
            for (int i = 0; i < curBoxList.Count; i++)
            {
                if (currentFactoryData.BoxDataList[i].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                {
                    //----防止ready
                    curBoxList[i].boxMask.SetActive(true);
                    curBoxList[i].boxHighlight.SetActive(false);
                    //启动填充动画
                    StartCoroutine(PlayFillBoxAnimation(recipeData, curBoxList[i]));
                    float timeFactor = 0;
                    foreach (int cost in recipeData.Values)
                    {
                        timeFactor += cost * GameData.FactoryDropTime;
                    }

                    // The closure captures the loop variable i, and because break follows right
                    // after, i still holds this box's index when the delay fires.
                    Timer.AddDelayFunc(timeFactor, () =>
                    {
                        if (currentIndex != factoryIndex) return;
                        PlayeAnimationWithLiset(curBoxList[i], AnimaString[2], 1);
                    }, true);
                    curBoxList[i].SetProductIcon(proId);
                    break;
                }
            }
        }
        // The result is whatever the model returns for this grid, product and diamond flag.
        return FactoryModel.SomeBoxEnterBuilt(currentFactoryData.Grid, proId, isDiamond);
    }

    /// <summary>
    /// Drops one pooled widget per ingredient unit into the box cover, one every FactoryDropTime
    /// seconds with a sound each, so its length equals the caller's timeFactor. The box's mask and
    /// highlight are hidden at the end.
    /// </summary>
    private IEnumerator PlayFillBoxAnimation(Dictionary<WarehouseItemData, int> recipeData, FactoryBox parent)
    {
        foreach (var kvp in recipeData)
        {
            for (int i = 0; i < kvp.Value; i++)
            {
                ProductWidget widget = EntranceSceneCtrl.Instance.simplePool.GetGo<ProductWidget>(null);
                widget.image.sprite = kvp.Key.Sprite;
                widget.image.SetNativeSize();
                widget.transform.SetParent(parent.boxCover);
                widget.transform.localScale = Vector3.one * 0.65f;
                // Each widget starts 240 units above the cover at 0.65 scale, and the drop tween
                // releases it through DesGameObject when it completes.
                widget.transform.localPosition = new Vector3(0, 240, 0);
                Tweener tweener = DOTweenUtil.PlayProductWidgetDropToBoxAnimation(widget, 200, GameData.FactoryDropTime);
                tweener.OnComplete(() =>
                {
                    widget.DesGameObject();
                });
                SoundMgr.Instance.PlaySound("completebox", false);
                yield return new WaitForSeconds(GameData.FactoryDropTime);
            }
        }

        parent.boxMask.SetActive(false);
        parent.boxHighlight.SetActive(false);
    }
    /// <summary>
    /// 隐藏所有箱子的遮罩
    /// </summary>
    public void HideBoxMask()
    {
        for (int i = 0; i < curBoxList.Count; i++)
        {
            curBoxList[i].boxMask.SetActive(false);
            curBoxList[i].boxHighlight.SetActive(false);
        }
    }
    #endregion
    #region 箱子动画
    /// <summary>
    /// 收到货物完成的状态
    /// </summary>
    public void GetBoxOver(int Type = 0)
    {
        // Type 1 with a running but unstarted slot 0 starts production in the model and marks it
        // started. Any other call with slot 0 running slides slot 0 to the produced position and
        // shifts the waiting boxes, and with slot 0 not running only the status is reset.
        if (currentFactoryData.BoxDataList[0].Status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
        {
            Log.Debug.Invoke("工厂收取排查 第一位");
            if (currentFactoryData.BoxDataList[0].IsStart == false && Type == 1)
            {
                Log.Debug.Invoke("工厂收取排查 第二位");
                FactoryModel.TimeDelayStartRun(currentFactoryData.Grid);//时间已到，开始生产
                currentFactoryData.BoxDataList[0].IsStart = true;
                Self.BoxStatusChanged(1);
                // Start is skipped while a slide from GetSomeitems is still in flight, because
                // that slide's completion plays start itself when production can continue.
                if (!boxIsMove)
                {
                    Log.Debug.Invoke("工厂收取排查 第三位");
                    PlayeAnimationWithLiset(curBoxList[0], AnimaString[4], 1);
                }
                // Data indices are renumbered from 0 to match list positions.
                for (int k = 0; k < currentFactoryData.BoxDataList.Count; k++)
                {
                    currentFactoryData.BoxDataList[k].Index = k;
                }
            }
            else
            {
                Log.Debug.Invoke("工厂收取排查 第四位");
                if (!boxIsMove)
                {
                    Log.Debug.Invoke("工厂收取排查 第五位");
                    Self.BoxStatusChanged(0);
                }
                // This slide starts at once with no delay; its completion plays start only for a
                // started slot and then reopens the gate.
                currentBoxTweenerArray[0] = curBoxList[0].boxRectTransform.DOLocalMoveX(PRODUCED_SPINE_POS, 1).OnComplete(() =>
                {

                    if (currentFactoryData.BoxDataList[0].IsStart == true)
                    {
                        PlayeAnimationWithLiset(curBoxList[0], AnimaString[4], 1);
                    }

                    bool isContinueProduction = IsContinueProduction();
                    int index = 0;
                    if (isContinueProduction)
                    {
                        index = 1;
                    }
                    else
                    {
                        index = 2;
                    }
                    Self.BoxStatusChanged(index);
                    ZaiMen.DOSizeDelta(new Vector2(46, 201), 0.4f);//打开震环
                });
                ZaiMen.DOSizeDelta(new Vector2(46, 0), 0.4f);//关闭震环
                for (int i = 1; i < curBoxList.Count; i++)
                {
                    currentBoxTweenerArray[i] = curBoxList[i].boxRectTransform.DOLocalMoveX(WAIT_START_POS + (i - 1) * WAIT_BOX_SPACE, 1).SetDelay(0.3f);
                }
            }
        }
        else
        {
            Log.Debug.Invoke("工厂收取排查 第六位");
            Self.BoxStatusChanged(0);
        }
    }

    public void BuiltProductOk(int KeyID)
    {//产出物品动画

        // Blocks queue actions until the new step of the animation chain sets isAnimationRun back
        // to true.
        isAnimationRun = false;
        int outPut = TableMgr.Instance.GetProductinInfoById(KeyID).outPut;

        // Type 0 flies the product icon out and plays the finish chain at once. Other types wait
        // 0.5 seconds, add outPut goods at slot 0's position instead of flying the icon, and keep
        // Self.isClose false until then.
        if (GetBoxType == 0)
        {
            AddWaitProuct(KeyID, curBoxList[0].transform.position);
            base.StopCoroutine("HandleTrackEntryDelegate");
            // Slot 0 may have no tween stored yet.
            if (currentBoxTweenerArray[0] != null) currentBoxTweenerArray[0].Kill(false);
            // Index 1 chains finish into new, and new into empty and GetBoxOver, which brings the
            // next box forward.
            PlayeAnimationWithLiset(curBoxList[0], AnimaString[1], 1);
            curBoxList[0].boxAnimator.Play("Up");
            Self.BoxStatusChanged(0);
        }
        else
        {
            if (GetBoxType == 0)
            {
                AddWaitProuct(KeyID, curBoxList[0].transform.position);
            }
            Self.isClose = false;
            Timer.AddDelayFunc(0.5f, () =>
            {
                Self.isClose = true;
                base.StopCoroutine("HandleTrackEntryDelegate");
                if (currentBoxTweenerArray[0] != null) currentBoxTweenerArray[0].Kill(false);
                GameData.AddOneGoodsAndExpNoXianZhi(KeyID, outPut, curBoxList[0].transform.position, 6, transform);
                PlayeAnimationWithLiset(curBoxList[0], AnimaString[1], 1);
                curBoxList[0].boxAnimator.Play("Up");
                Self.BoxStatusChanged(0);
            }, true);
        }
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="OneBox"></param>
    /// <param name="AnimationString"></param>
    /// <param name="Index"></param>
    public void PlayeAnimationWithLiset(FactoryBox OneBox, string AnimationString, int Index = -1)
    {
        // Lineup also plays the cargo Animator state, even on a box without a skeleton.
        if (AnimationString == AnimaString[2])
        {
            OneBox.boxAnimator.Play("cargo");
        }
        if (OneBox.boxSkeletonAnimator == null)
        {
            return;
        }
        // Index -1 only sets the animation and loops only working. Any other Index plays it once
        // and chains HandleTrackEntryDelegate to wait for its end.
        if (Index == -1)
        {
            if (AnimationString == AnimaString[0])
            {
                OneBox.boxSkeletonAnimator.AnimationState.SetAnimation(0, AnimationString, true);
            }
            else
            {
                OneBox.boxSkeletonAnimator.AnimationState.SetAnimation(0, AnimationString, false);
            }
        }
        else
        {
            TrackEntry trackEntry;
            if (AnimationString == AnimaString[0])
            {
                trackEntry = OneBox.boxSkeletonAnimator.AnimationState.SetAnimation(0, AnimationString, false);
            }
            else
            {
                trackEntry = OneBox.boxSkeletonAnimator.AnimationState.SetAnimation(0, AnimationString, false);
            }
            // AnimationEnd is the animation's end time in seconds and becomes the wait before the
            // next step.
            CoroutineAnimaStruct newStruct = new CoroutineAnimaStruct(OneBox, AnimationString, trackEntry.AnimationEnd);
            // Unity does not start coroutines on an inactive GameObject, so the chain is skipped
            // while this object is inactive.
            if (this.gameObject.activeSelf)
            {
                base.StartCoroutine(HandleTrackEntryDelegate(newStruct));
            }
        }
    }
    /// <summary>
    /// 数据交换显示后置操作位置
    /// 只有系统调用出现
    /// </summary>
    public void InitDaterSendToSystem()
    {
        // Moves the front box to the back, hides its produced icon and lays every box out as
        // waiting; with four boxes they sit at 310, 448, 586 and 724.
        FactoryBox generate = curBoxList[0];
        curBoxList.Remove(curBoxList[0]);
        curBoxList.Add(generate);
        curBoxList[curBoxList.Count - 1].producedIconImage.enabled = false;
        for (int i = 0; i < curBoxList.Count; i++)
        {
            curBoxList[i].boxRectTransform.localPosition = new Vector2(WAIT_START_POS + i * WAIT_BOX_SPACE, BOX_Y_POS);
        }
    }
    #endregion
    #region 其他功能

    private void CheckSelfExists()
    {
        // Caches the FactoryUICtrl on this GameObject, then hides the add button only when the
        // allowed count is exactly six.
        if (Self == null)
        {
            Self = GetComponent<FactoryUICtrl>();
        }
        if (currentMaxMount == 6)
            Self.addBoxButton.gameObject.SetActive(false);
        else
            Self.addBoxButton.gameObject.SetActive(true);
    }

    #endregion

    #region 事件实现

    /// <summary>
    /// For BOX_PRODUCE_OVER, param1 is read as the collection type and param2 as the product id,
    /// and both must be boxed ints for the casts. The method returns false for every id.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case EventID.BOX_PRODUCE_OVER://产出动画播放完毕
                SoundMgr.Instance.PlaySound(SoundConfig.SND_DEC_COVER, false);
                GetBoxType = (int)param1;
                BuiltProductOk((int)param2);
                break;
        }
        return false;
    }

    public int EventProority
    {
        // Reports normal priority to the event system.
        get { return (int)EventNodeProoritys.NORMAL; }
    }

    #endregion

    void OnDisable()
    {
        // Incrementing factoryIndex makes pending delayed callbacks from GetSomeitems return
        // early. Name-started animation coroutines are then stopped and every stored tween is
        // killed without completing.
        factoryIndex++;
        base.StopCoroutine("HandleTrackEntryDelegate");
        for (int i = 0; i < currentBoxTweenerArray.Length; i++)
        {
            if (currentBoxTweenerArray[i] != null)
            {
                currentBoxTweenerArray[i].Kill(false);
            }
        }
    }

    Image HarvesProPoolGet(Vector3 _pos, int _proId)
    {
        Image tmpObj = null;
        // Reuses the first pooled icon when there is one; pooled icons stay parented to this
        // object from when they were created.
        if (harverPrefabPool.Count > 0)
        {
            tmpObj = harverPrefabPool[0];
            tmpObj.gameObject.SetActive(true);
            harverPrefabPool.RemoveAt(0);

            tmpObj.transform.position = _pos;
            tmpObj.transform.localScale = Vector3.one * 0.8f;
            tmpObj.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(_proId.ToString());
            tmpObj.SetNativeSize();
        }
        else
        {
            // The icon is positioned before it is parented, and SetParent keeps world position by
            // default, so it stays at _pos.
            tmpObj = GameObject.Instantiate(harvesPrefab);
            tmpObj.transform.position = _pos;
            tmpObj.transform.SetParent(transform);
            tmpObj.transform.localScale = Vector3.one * 0.8f;
            tmpObj.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(_proId.ToString());
            tmpObj.SetNativeSize();
        }

        // After one second, the same length as the fly tween in AddWaitProuct, the icon is hidden
        // and returned to the pool.
        Timer.AddDelayFunc(1, () =>
        {
            tmpObj.gameObject.SetActive(false);
            harverPrefabPool.Add(tmpObj);
        }, true);

        return tmpObj;
    }

}
