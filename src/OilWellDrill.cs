/*
 * Drives the on-screen view of one drill from its OilWellDrillData. The drill sprite and animator
 * speed follow the drill level, and the current status decides whether the drill runs or is lifted
 * with the oil bottle shown, animated with DOTween. Pointer input is forwarded to whoever has set
 * the public Action fields. DrillData must be assigned before InitDrillAnimation or StateChange,
 * because both read it without a null check.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class OilWellDrill : MonoBehaviour
{
    /// <summary>
    /// 钻头移动的速度系数
    /// </summary>
    private const float DRILL_MOVE_RATE = 1.0f;

    /// <summary>
    /// 管子的原始位置
    /// </summary>
    private Vector3 tubeOriginPos = new Vector3(11.0f, 75.0f, 0.0f);

    /// <summary>
    /// 金油罐
    /// </summary>
    public GameObject oilBottle;

    /// <summary>
    /// 钻头移动的动画对象
    /// </summary>
    public Animator drillAnimator;

    /// <summary>
    /// 钻头image
    /// </summary>
    public Image drillImage;

    public Action<OilWellDrill> Event_DrillPointerClick;

    public Action<OilWellDrill> Event_DrillPointerEnter;

    public Action<OilWellDrill> Event_DrillPointerDown;

    public Action<OilWellDrill> Event_DrillPointerUp;

    /// <summary>
    /// 钻头的数据类
    /// </summary>
    private OilWellDrillData drillData;

    /// <summary>
    /// 是否收集了油
    /// </summary>
    private bool isCollectOil;

    /// <summary>
    /// 钻头数据
    /// </summary>
    public OilWellDrillData DrillData
    {
        get
        {
            return drillData;
        }
        set
        {
            drillData = value;
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// 初始化钻头的动画
    /// </summary>
    public void InitDrillAnimation()
    {
        // Clearing isCollectOil makes the first running animation use the short random start delay
        // instead of the return-after-collect move.
        isCollectOil = false;
        ChangeOilAnimator();
        ChangeDrillImage();
    }

    /// <summary>
    /// 当钻头的数据发生改变时刷新钻头的图片显示
    /// </summary>
    public void ChangeDrillImage()
    {
        drillImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Oil_level_" + DrillData.DrillLevel);
        drillImage.SetNativeSize();
        // Animator speed grows linearly with level, so a level 3 drill animates three times as
        // fast as level 1.
        drillAnimator.speed = DrillData.DrillLevel * DRILL_MOVE_RATE;
    }

    /// <summary>
    /// 钻头状态改变时
    /// </summary>
    public void StateChange()
    {
        switch (DrillData.CurrentDrillStatus)
        {
            case RALREREL.Drill_status.DRILL_STATUS_RUNNING:
                // Setting isCollectOil on a move into RUNNING makes ChangeOilAnimator play the 0.5
                // s slide back into the tube. Later running states keep that path until
                // InitDrillAnimation clears the flag.
                isCollectOil = true;
                ChangeOilAnimator();
                break;
            case RALREREL.Drill_status.DRILL_STATUS_REAP:
                ChangeOilAnimator();
                break;
        }
    }

    /// <summary>
    /// 钻头状态改变时刷新钻头动画
    /// </summary>
    private void ChangeOilAnimator()
    {
        switch (DrillData.CurrentDrillStatus)
        {
            case RALREREL.Drill_status.DRILL_STATUS_RUNNING:
                if (drillAnimator == null)
                {
                    return;
                }
                // The bottle shrinks to 0.3 over 0.3 s, then is hidden and reset to full scale so
                // it appears at normal size on the next REAP.
                oilBottle.transform.DOScale(0.3f, 0.3f).OnComplete(() =>{ oilBottle.SetActive(false); oilBottle.transform.localScale = Vector3.one;});
                // The animator stays off while the tween positions the drill and is turned back on
                // in the tween's completion callback.
                drillAnimator.enabled = false;
                float delayTime = 0;
                if (isCollectOil)
                {
                    // 收集油的那次延时动画播放
                    delayTime = 0.5f;
                    drillAnimator.transform.DOLocalMove(tubeOriginPos, delayTime).SetEase(Ease.Linear).OnComplete(() =>{ drillAnimator.GetComponent<Animator>().enabled = true;});
                }
                else
                {
                    // 首次钻油的那次延时动画播放
                    delayTime = UnityEngine.Random.Range(1, 5) * 0.1f;
                    drillAnimator.transform.localPosition = tubeOriginPos;
                    // A zero-length move with a delay works only as a timer that re-enables the
                    // animator after delayTime.
                    drillAnimator.transform.DOLocalMove(tubeOriginPos, 0).SetEase(Ease.Linear).SetDelay(delayTime).OnComplete(() =>{ drillAnimator.GetComponent<Animator>().enabled = true;});
                }
                break;
            case RALREREL.Drill_status.DRILL_STATUS_REAP:
                drillAnimator.enabled = false;
                // When reaping, the drill is raised to local y 230 and keeps its x and z.
                drillAnimator.transform.localPosition = new Vector3(drillAnimator.transform.localPosition.x, 230.0f, drillAnimator.transform.localPosition.z);
                oilBottle.SetActive(true);
                break;
        }
    }

    #region 事件触发
    public void OnDrillPointerDown()
    {
        if (Event_DrillPointerDown != null)
        {
            // The tap sound plays only when a pointer-down listener is attached.
            SoundMgr.Instance.PlayOneShot("UI_tap");
            Event_DrillPointerDown(this);
        }
    }

    public void OnDrillPointerUp()
    {
        if (Event_DrillPointerUp != null)
        {
            Event_DrillPointerUp(this);
        }
    }

    public void OnDrillPointerClick()
    {
        if (Event_DrillPointerClick != null)
        {
            Event_DrillPointerClick(this);
        }
    }

    public void OnDrillPointerEnter()
    {
        if (Event_DrillPointerEnter != null)
        {
            Event_DrillPointerEnter(this);
        }
    }
    #endregion
}
