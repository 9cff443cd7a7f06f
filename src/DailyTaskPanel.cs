/*
 * Drives one daily task card. Assigning SelfTaskData subscribes RefreshUI to the model's change
 * event and fills in the texts, progress bar, reward icons and finish button. FinishTask sends a
 * network request. On success, RequestFinishTask marks the task complete, plays the completion
 * tweens, hands out rewards, adds score and refreshes the parent DailyTaskUI. While the task can
 * be completed, Update keeps the finish button's shader mask in step with its animator.
 */
using RALREREL;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskPanel : MonoBehaviour
{
    /// <summary>
    /// Width of a full progress bar. RefreshUI sets sizeDelta.x to this times
    /// CurrentCount/NeedCount.
    /// </summary>
    public const float MAX_PROGRESS_BAR_LENTH = 176f;
    /// <summary>
    /// Set while a finish request is pending, so repeated taps send only one request. It is cleared
    /// in RequestFinishTask whether or not the request succeeded.
    /// </summary>
    private bool isRequestingNetwork;
    public DailyTaskUI taskUI;
    public Text scoreText;
    public Text taskDescribeText;
    public Text progressText;
    public Text panelDescribeText;
    public Text leftRewardText;
    public Text rightRewardText;
    public Text finishText;
    public RectTransform progressBar;
    public Image bgImage;
    public Image leftImage;
    public Image rightImage;
    public Image finishImage;
    public Image checkMarkImage;
    public Button finishBtn;
    public CanvasGroup finishBg;
    public GameObject undoneObj;
    public GameObject doneObj;
    /// <summary>
    /// Captured from finishImage in Awake so RefreshFinishButton can switch back to it after using
    /// the grey material. Update drives its _Percent property.
    /// </summary>
    public Material animMask;
    public float p1; //scale放大的(1,1.05,1)时间
    public float p2; //scale缩小的(1.05,0.3,0.3)时间
    public float p3; //scale放大的(0.3,1,1)时间
    public float p4; //flyout的(1,1,1)时间
    public AnimationCurve a1;
    public AnimationCurve a2;
    public AnimationCurve a3;
    public AnimationCurve a4;
    /// <summary>
    /// Kept so RefreshUI can kill a completion sequence that is still running.
    /// </summary>
    private Sequence myQuence;
    private DailyTaskData selfTaskData;
    /// <summary>
    /// True between OnButtonDown and OnButtonUp. While it is set, Update holds the mask at zero.
    /// </summary>
    private bool isComeleteButtonDown;

    //得到当前对象对应的TaskData
    public DailyTaskData SelfTaskData
    {
        get
        {
            return selfTaskData;
        }
        set
        {
            // Removing before adding keeps a single subscription however often the setter runs.
            // Removing a handler that was never added does nothing.
            DailyTaskDataModel.Event_TaskDataChange -= RefreshUI;
            selfTaskData = value;
            DailyTaskDataModel.Event_TaskDataChange += RefreshUI;
            if ( selfTaskData != null )
            {
                RefreshUI( selfTaskData.TaskType );
            }
        }
    }

    void Awake()
    {
        // The material set in the inspector is stored here so it can be restored after the grey
        // material has been swapped in.
        animMask = finishImage.material;
        finishText.text = TableMgr.GetLanguageValue( 630 );
    }

    private void Update()
    {
        if ( ( SelfTaskData != null ) && ( SelfTaskData.IsCanbeComplete ) && finishBtn.isActiveAndEnabled )
        {
            if ( !isComeleteButtonDown )
            {
                // normalizedTime keeps growing on a looping state, and Mathf.Repeat keeps only the
                // fraction. For example, 2.35 becomes 0.35, so the shader sweep restarts on every
                // loop.
                float mask = Mathf.Repeat( finishBtn.GetComponent<Animator>().GetCurrentAnimatorStateInfo( 0 ).normalizedTime, 1f );
                animMask.SetFloat( "_Percent", mask );
            }
            else
            {
                animMask.SetFloat( "_Percent", 0f );
            }
        }
    }

    //完成任务动画
    public void FinishTaskAnim()
    {
        myQuence = DOTween.Sequence();
        // The card grows to 1.05 over p1, shrinks to 0.3 over p2, then returns to 1 over p3, each
        // step after the previous one.
        myQuence.Append( transform.DOScale( Vector3.one * 1.05f, p1 ).SetEase( a1 ) );
        myQuence.Append(
            transform.DOScale( Vector3.one * 0.3f, p2 ).SetEase( a2 ).OnUpdate( () =>
            {
                // Alpha is scale minus 0.5. It is 0.55 at scale 1.05 and reaches zero at scale
                // 0.5, so the undone content is gone before the shrink ends. The card's own image
                // fades with it.
                undoneObj.GetComponent<CanvasGroup>().alpha = transform.localScale.x - 0.5f;
                transform.GetComponent<Image>().color = new Color( 1, 1, 1, undoneObj.GetComponent<CanvasGroup>().alpha );
            } ).OnComplete(
                () =>
                {
                    // The views swap at the smallest scale, so the done view grows back in during
                    // the last step.
                    undoneObj.SetActive( false );
                    doneObj.SetActive( true );
                } ) );
        // SetEase is chained on the Sequence that Append returns, so a3 eases the sequence as a
        // whole.
        myQuence.Append( transform.DOScale( Vector3.one, p3 ) ).SetEase( a3 );

        // The background and check mark are not part of myQuence. They start at zero scale and are
        // tweened on their own, with delays timed against p1 to p3.
        finishBg.transform.localScale = Vector3.zero;
        finishBg.alpha = 0f;
        checkMarkImage.transform.localScale = Vector3.zero;
        finishBtn.interactable = false;
        // The background starts 0.2*p3 into the regrow step. For example, p1=0.1, p2=0.2 and
        // p3=0.5 give a 0.4s delay. Its alpha and the card's alpha follow its scale.
        finishBg.transform.DOScale( Vector3.one, p4 ).SetEase( a4 ).SetDelay( p1 + p2 + p3 * 0.2f ).OnUpdate( () =>
        {
            finishBg.alpha = finishBg.transform.localScale.x;
            transform.GetComponent<Image>().color = new Color( 1, 1, 1, finishBg.alpha );
        } );
        // The check mark starts a further 0.2*p3 later, which is 0.5s with the numbers above.
        checkMarkImage.transform.DOScale( Vector3.one, p4 ).SetEase( a4 ).SetDelay( p1 + p2 + p3 * 0.4f );
    }

    public void FinishTask()
    {
        //播放按钮音效
        SoundMgr.Instance.PlayOneShot( "UI_tap", 1f, null );

        // Needs the task to be completable but not yet complete, and no request already pending.
        if ( !isRequestingNetwork && SelfTaskData.IsCanbeComplete && !SelfTaskData.IsComplete )
        {
            isRequestingNetwork = true;
            NetMgr.Client_Request_Finish_DailyTask( SelfTaskData.TaskID, RequestFinishTask );
        }
    }

    public void RequestFinishTask( int msgID, object data, bool isSucceed )
    {
        if ( isSucceed )
        {
            // The response's reward_list is passed to the total progress refresh further down.
            Server_response_act_daily_task receiveData = (Server_response_act_daily_task)data;

            //完成一个任务
            SelfTaskData.IsComplete = true;

            FinishTaskAnim();

            //获取全部奖励
            for ( int i = 0; i < SelfTaskData.TaskRewardList.Count; i++ )
            {
                Item_info reward = SelfTaskData.TaskRewardList[i];
                int type = (int)reward.id;
                int count = (int)reward.count;
                //金币 & 钻石 & 经验
                if ( type != DailyTaskDataModel.SPECIAL_COST_INDEX )
                {
                    RewardAnimation( type, count, leftImage.transform.position );
                }
                //碎片
                else
                {
                    AddPiecesAnim( type, count, rightImage.transform.position, taskUI.piecesText.transform.parent.transform.position );
                    BackpackModel.AddItem( type, count );
                }
            }

            //加分
            GamePlayerModel.UserData.DailyTaskTotalScore += SelfTaskData.RewardScore;

            //刷新顶部UI的得分和碎片数量
            taskUI.ShowScoreAndPiecesCount();

            //全部任务进度
            taskUI.RefreshTotalProgress( true, receiveData.reward_list );

            if ( DailyTaskDataModel.Event_RefreshGreenPointAfterFinishOneTask != null )
            {
                DailyTaskDataModel.Event_RefreshGreenPointAfterFinishOneTask();
            }

            //总进度提示：冷却时间为0
            DailyTaskDataModel.RequestTime = 0;

            TDGAModel.UserDefineEvent( SelfEvent.finishOneDailyTask );
        }

        // This is reset outside the success branch so the player can try again after a failed
        // request.
        isRequestingNetwork = false;
    }


    public void RefreshUI( DAILY_TASK_TYPE type )
    {
        // Kill leaves the tweens wherever they stopped, so the lines below force the resting
        // scales and white colour.
        if ( myQuence != null ) myQuence.Kill();
        transform.localScale = Vector3.one;
        finishBg.transform.localScale = Vector3.one;
        checkMarkImage.transform.localScale = Vector3.one;
        transform.GetComponent<Image>().color = Color.white;
        if ( SelfTaskData.IsComplete == false )
        {
            undoneObj.GetComponent<CanvasGroup>().alpha = 1f;
            scoreText.text = SelfTaskData.RewardScore.ToString();
            string taskDescribeString = TableMgr.GetLanguageValue( DailyTaskDataModel.ReturnLanguageIndexByID( SelfTaskData.TaskID ) );
            //对于在线分钟数做特殊处理
            if ( SelfTaskData.TaskType == DAILY_TASK_TYPE.ONLINE_TIME )
            {
                // The clamp caps the shown count at the target, so progress past the goal still
                // reads as the goal.
                progressText.text = ( Mathf.Clamp( SelfTaskData.CurrentCount / 60, 0, SelfTaskData.NeedCount / 60 ) + " / " + ( SelfTaskData.NeedCount / 60 ) ).ToString();
                taskDescribeText.text = string.Format( taskDescribeString, SelfTaskData.NeedCount / 60 );
            }
            else
            {
                taskDescribeText.text = string.Format( taskDescribeString, SelfTaskData.NeedCount );
                progressText.text = ( Mathf.Clamp( SelfTaskData.CurrentCount, 0, SelfTaskData.NeedCount ) + " / " + SelfTaskData.NeedCount ).ToString();
            }
            panelDescribeText.text = TableMgr.GetLanguageValue( 629 );
            // Assumes at least two rewards: index 0 fills the left slot and index 1 the right.
            leftRewardText.text = SelfTaskData.TaskRewardList[0].count.ToString();
            rightRewardText.text = SelfTaskData.TaskRewardList[1].count.ToString();
            // For example, CurrentCount 3 and NeedCount 10 give 3*176/10 = 52.8 units.
            float progressLength = Mathf.Clamp( SelfTaskData.CurrentCount, 0, SelfTaskData.NeedCount ) * MAX_PROGRESS_BAR_LENTH / SelfTaskData.NeedCount;
            // Zero progress collapses the bar to width 0. Any other progress is kept at least 36
            // wide, so 1 of 10 would give 17.6 but is shown as 36.
            if ( SelfTaskData.CurrentCount == 0 )
            {
                progressBar.GetComponent<Image>().type = Image.Type.Sliced;
                progressBar.sizeDelta = new Vector2( Mathf.Clamp( 0f, 0f, MAX_PROGRESS_BAR_LENTH ), progressBar.sizeDelta.y );
            }
            else
            {
                progressBar.GetComponent<Image>().type = Image.Type.Sliced;
                progressBar.sizeDelta = new Vector2( Mathf.Clamp( progressLength, 36f, MAX_PROGRESS_BAR_LENTH ), progressBar.sizeDelta.y );
            }
            leftImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName( SelfTaskData.TaskRewardList[0].id.ToString() );
            rightImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName( SelfTaskData.TaskRewardList[1].id.ToString() );
            leftImage.SetNativeSize();
            rightImage.SetNativeSize();
            bgImage.sprite = taskUI.ReturnTaskBgSprite( SelfTaskData.TaskType );
            RefreshFinishButton( SelfTaskData.TaskType );
        }
        else
        {
            // A completed card only needs its done background fully opaque, since the tween may
            // have left it partly faded.
            finishBg.alpha = 1f;
        }
        undoneObj.SetActive( !SelfTaskData.IsComplete );
        doneObj.SetActive( SelfTaskData.IsComplete );
    }

    public void RefreshFinishButton( DAILY_TASK_TYPE type )
    {
        // Acts only when the given type matches this card's task type.
        if ( SelfTaskData.TaskType == type )
        {
            if ( !SelfTaskData.IsCanbeComplete )
            {
                finishBtn.interactable = false;
                finishImage.material = GameData.mPutGreyMaterial;
            }
            else
            {
                finishBtn.interactable = true;
                finishImage.material = animMask;
            }
        }
    }

    //金币、钻石、经验飞动画
    public void RewardAnimation( int rewardID, int count, Vector3 position )
    {
        // Any reward id other than these three is ignored here.
        if ( rewardID == int.Parse( "150016" ) )//金币
        {
            GamePlayerModel.ChangePlayerData( APPlayerDaterEnum.gold, count, position );
        }
        else if ( rewardID == int.Parse( "150017" ) )//钻石
        {
            GamePlayerModel.ChangePlayerData( APPlayerDaterEnum.diamond, count, position );
        }
        else if ( rewardID == int.Parse( "150028" ) )//经验
        {
            GamePlayerModel.ChangePlayerData( APPlayerDaterEnum.exp, count, position );
        }
    }

    // 播放 碎片(碎片库) 飞动画.
    public void AddPiecesAnim( int itemID, int addCount, Vector3 _startPosition, Vector3 _endPosition )
    {
        // Describes a flight that carries addCount from the start position to the end position.
        // TipFlyManager plays it.
        TipFlyMessage fly = new TipFlyMessage();
        fly.name = itemID.ToString();
        fly.startPosition = _startPosition;
        fly.mount = addCount;
        fly.flyType = TipFlyMessage.FlyType.Player;

        fly.endPosition = _endPosition;
        // 播放飞行动画.
        TipFlyManager.PlayTipFlyAnimation( fly );
    }

    /// <summary>
    /// Pressing freezes the finish button's mask at zero until OnButtonUp releases it.
    /// </summary>
    public void OnButtonDown()
    {
        isComeleteButtonDown = true;
    }

    public void OnButtonUp()
    {
        isComeleteButtonDown = false;
    }
}
