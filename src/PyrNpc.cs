/*
 * Shows an NPC through one of several Spine SkeletonGraphic objects and plays a named animation
 * for each SpineState. Setting Data moves the index and position subscriptions from the old
 * PyrNpcData to the new one. An index change then activates only the chosen skeleton and replays
 * the current state on it. The one-shot states Blacken, doubt and Happy start a timer that returns
 * to idle when the animation ends, and any new state kills a pending timer first.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class PyrNpc : MonoBehaviour
{
    public SkeletonGraphic selfSpin;
    public SkeletonGraphic[] BothSpin;
    PyrNpcData data;
    SpineState state = SpineState.idle;
    Tween restoreTween;

    public PyrNpcData Data
    {
        get
        {
            return data;
        }
        set
        {
            if (data != null)
            {
                data.Event_IndexChange -= Event_IndexChange;
                data.Event_PostionChange -= Event_PostionChange;
            }
            data = value;
            if (data != null)
            {
                data.Event_IndexChange += Event_IndexChange;
                data.Event_PostionChange += Event_PostionChange;
            }
        }
    }

    public SpineState State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
            // Killing the earlier timer stops a previous one-shot from forcing idle over the state
            // just set.
            if (restoreTween != null)
            {
                restoreTween.Kill();
                restoreTween = null;
            }
            switch (state)
            {
                case SpineState.Blacken:
                    // Only Blacken clears track 0 before setting its animation; the other states
                    // replace the track entry directly.
                    selfSpin.AnimationState.ClearTrack(0);
                    Spine.TrackEntry trackEntry = selfSpin.AnimationState.SetAnimation(0, "Blacken", false);
                    RestoreToIdle(trackEntry.AnimationEnd);
                    break;
                case SpineState.doubt:
                    trackEntry = selfSpin.AnimationState.SetAnimation(0, "doubt", false);
                    RestoreToIdle(trackEntry.AnimationEnd);
                    break;
                case SpineState.Happy:
                    trackEntry = selfSpin.AnimationState.SetAnimation(0, "Happy", false);
                    RestoreToIdle(trackEntry.AnimationEnd);
                    break;
                case SpineState.idle:
                    trackEntry = selfSpin.AnimationState.SetAnimation(0, "idle", true);
                    break;
                case SpineState.walk:
                    trackEntry = selfSpin.AnimationState.SetAnimation(0, "walk", true);
                    break;
            }
        }
    }

    /// <summary>
    /// The DOTween tween works only as a timer lasting time seconds. The tweened value is never
    /// read, and only OnComplete, which sets idle, matters.
    /// </summary>
    void RestoreToIdle(float time)
    {
        float myFloat = 0;
        restoreTween = DOTween.To(() => myFloat, x => myFloat = x, 52, time).OnComplete(() =>
        {
            State = SpineState.idle;
        });
    }

    void Event_IndexChange(PyrNpcData param)
    {
        for (int i = 0; i < BothSpin.Length; i++)
        {
            BothSpin[i].gameObject.SetActive(false);
        }
        // ChoiceNpcIndex is cast to int and used as an index into BothSpin, so every PyrPlayer
        // value must fall within the array. Reassigning State replays the current animation on the
        // new skeleton and restarts the idle timer for one-shot states.
        selfSpin = BothSpin[(int)param.ChoiceNpcIndex];
        selfSpin.gameObject.SetActive(true);
        State = state;
    }

    void Event_PostionChange(PyrNpcData param)
    {

    }

}
