/*
 * Moves and animates one ship on the map from its IntermediateShipData. Assigning ShipData moves
 * the event subscriptions from the old data to the new, computes the in-port and off-screen
 * positions, and snaps the ship into place. Later status changes reach RefreshShipData through the
 * data's event, which picks the Spine animation. The send-out and back-in methods run a DOTween
 * move between the two positions through the shared shipTweener. Box fill events are passed on
 * through Event_OneBoxFilled.
 */
using RALREREL;
using DG.Tweening;
using Spine;
using Spine.Unity;
using System;
using UnityEngine;

public class IntermediateShip : MonoBehaviour
{
    /// <summary>
    /// While in port, the ship sits at its grid's world position plus this offset.
    /// </summary>
    public static readonly Vector3 SHIP_TO_PORT_OFFSET = new Vector3(0.37f, -0.35f, 0.0f);
    /// <summary>
    /// Direction of the sail-out path. RefreshShipData scales it by 10 + 3 × ShipID, so each ship
    /// ID stops at a different distance.
    /// </summary>
    public static readonly Vector3 SHIP_OUTSIDE_SCREEN_POS = new Vector3(0.82f, -0.55f, 0.0f);
    /// <summary>
    /// Length of (0.82, -0.55, 0), about 0.987. PlayAnimation multiplies the travel distance by it
    /// to get the tween length in seconds.
    /// </summary>
    public static readonly float SHIP_ANIMATION_TIME = SHIP_OUTSIDE_SCREEN_POS.magnitude;
    /// <summary>
    /// Raised with this ship each time one of its boxes goes from empty to filled.
    /// </summary>
    public Action<IntermediateShip> Event_OneBoxFilled;
    public GameObject whiteWater;
    public SkeletonAnimation shipAnimation;
    private IntermediateShipData shipData;
    private Vector3 inPortPosition;
    private Vector3 outPortPosition;
    /// <summary>
    /// The move tween that is running, if any. It is killed before a new move starts and when the
    /// ship is snapped back to port.
    /// </summary>
    private Tweener shipTweener;

    public IntermediateShipData ShipData
    {
        get
        {
            return shipData;
        }
        set
        {
            // Handlers come off the previous data and its boxes first, so the old data's events
            // stop driving this view.
            if (shipData != null)
            {
                shipData.Event_ActionTypeChanged -= ShipData_Event_ActionTypeChanged;
                foreach (IntermediateBoxData boxData in shipData.BoxDict.Values)
                {
                    boxData.Event_IsEmptyChanged -= ShipBox_IsEmptyChanged;
                }
            }

            shipData = value;
            if (shipData != null)
            {
                // RefreshShipData has to run before RefreshPosition because it computes the two
                // positions RefreshPosition uses. Only boxes already in BoxDict at this point are
                // subscribed.
                RefreshShipData();
                RefreshPosition();
                shipData.Event_ActionTypeChanged += ShipData_Event_ActionTypeChanged;
                foreach (IntermediateBoxData boxData in shipData.BoxDict.Values)
                {
                    boxData.Event_IsEmptyChanged += ShipBox_IsEmptyChanged;
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Snaps the ship into place with no tween. A sending ship goes to the off-screen point and
    /// every other status to port.
    /// </summary>
    public void RefreshPosition()
    {
        if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
        {
            transform.position = outPortPosition;
        }
        else
        {
            transform.position = inPortPosition;
        }
    }

    public void PlaySendOutAnimation()
    {
        // PlayAnimation places the ship at port and starts the tween. The white-water Idle state
        // follows 0.05 seconds later.
        PlayAnimation(inPortPosition, outPortPosition);
        Timer.AddDelayFunc(0.05f, () => whiteWater.GetComponent<Animator>().Play("Idle"), true);

        // The ease has to be set after PlayAnimation, because that call replaces shipTweener with
        // the new tween.
        shipTweener.SetEase(Ease.InCubic);
        whiteWater.transform.rotation = Quaternion.Euler(0, 0, 152);
        whiteWater.transform.localPosition = new Vector3(1.09f, -0.396f, 0f);
    }

    public void PlayBackInAnimation()
    {
        // Example: for ShipID 0 the distance is 0.987 × 10 ≈ 9.87, so the trip lasts about 9.75 s.
        float timeSpan = PlayAnimation(outPortPosition, inPortPosition);
        this.whiteWater.GetComponent<Animator>().Play("Idle");
        // Switches the water to Stop two seconds before arrival, held between 0.1 and 20 s. For
        // the 9.75 s trip that is 7.75 s.
        Timer.AddDelayFunc(Mathf.Clamp(timeSpan - 2f, 0.1f, 20f), () => whiteWater.GetComponent<Animator>().Play("Stop"), true);

        shipTweener.SetEase(Ease.OutCirc);
        whiteWater.transform.rotation = Quaternion.Euler(-0.034f, -0.239f, -30.743f);
        whiteWater.transform.localPosition = new Vector3(0.450f, 0.070f, 0f);
    }

    public void RefreshShipInitSpinAnimatorState()
    {
        // Only a returning ship has its idle loop restarted. Other statuses keep their current
        // animation.
        if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK)
        {
            shipAnimation.AnimationState.SetAnimation(0, "idle", true).trackTime = UnityEngine.Random.Range(0f, 1.1f);
        }
    }

    /// <summary>
    /// 播放动画，经过的时间。
    /// </summary>
    private float PlayAnimation(Vector3 startPos, Vector3 endPos)
    {
        // Before moving, sends event 43 for this grid with UsualStatus. The completion callback
        // may later send WorkingStatus.
        BuildingManager.Instance.SendEvent(
            43,
            ShipData.GridID,
            InitialBuildingState.UsualStatus);

        if (shipTweener != null)
        {
            // With false, Kill stops the old tween where it is and does not run its OnComplete.
            shipTweener.Kill(false);
            shipTweener = null;
        }

        whiteWater.SetActive(true);
        transform.position = startPos;
        float timeSpan = Vector3.Distance(startPos, endPos) * SHIP_ANIMATION_TIME;
        shipTweener = transform.DOMove(endPos, timeSpan).OnComplete(() =>
        {
            // On arrival, a ship that is no longer sending reports WorkingStatus for its grid and
            // returns to its idle loop.
            if (shipData.ActionType != INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
            {
                BuildingManager.Instance.SendEvent(
                    43,
                    ShipData.GridID,
                    InitialBuildingState.WorkingStatus);
                shipAnimation.AnimationState.SetAnimation(0, "idle", true).trackTime = UnityEngine.Random.Range(0f, 1.1f);
            }
        });

        return timeSpan;
    }

    /// <summary>
    /// Recomputes both positions from the grid, then chooses a looped animation by status: "Out"
    /// for sending, "Enter" for returning, and "idle" otherwise. The "idle" case also stops any
    /// move and puts the ship back at port with the water hidden.
    /// </summary>
    private void RefreshShipData()
    {
        inPortPosition = MapBase.GetGridPosById(shipData.GridID) + SHIP_TO_PORT_OFFSET;
        // Example: ShipID 2 gives a factor of 16, so the off-screen point is (13.12, -8.8, 0) from
        // the port position.
        outPortPosition =
            inPortPosition
            + SHIP_OUTSIDE_SCREEN_POS * (10 + shipData.ShipID * 3);

        if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
        {
            // Each loop starts at a random time between 0 and 1.1 s, so ships set up together do
            // not play in step.
            shipAnimation.AnimationState.SetAnimation(0, "Out", true).trackTime = UnityEngine.Random.Range(0f, 1.1f);
        }
        else if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK)
        {
            shipAnimation.AnimationState.SetAnimation(0, "Enter", true).trackTime = UnityEngine.Random.Range(0f, 1.1f);
        }
        else
        {
            shipAnimation.AnimationState.SetAnimation(0, "idle", true).trackTime = UnityEngine.Random.Range(0f, 1.1f);
            whiteWater.SetActive(false);
            if (shipTweener != null)
            {
                shipTweener.Kill(false);
                shipTweener = null;
            }
            transform.position = inPortPosition;
            whiteWater.GetComponent<Animator>().Play("Stop");
        }
    }

    private void ShipData_Event_ActionTypeChanged(IntermediateShipData shipData)
    {
        RefreshShipData();
    }

    /// <summary>
    /// Only an empty-to-filled change is passed on. A box that becomes empty raises nothing.
    /// </summary>
    private void ShipBox_IsEmptyChanged(IntermediateBoxData changedBoxData)
    {
        if (!changedBoxData.IsEmpty && Event_OneBoxFilled != null)
        {
            Event_OneBoxFilled(this);
        }
    }
}
