/*
 * Relays two parameterless calls, AnimationEvent and RibbonShow, to the delegates attached to the
 * matching fields; PanelGiftBoxUICtrl attaches handlers, and with no delegate attached a call does
 * nothing.
 */
using System;
using UnityEngine;

public class GiftBoxAnimationEvent : MonoBehaviour
{
    public Action Event_AnimationPlayOver;
    public Action Event_AnimationRibbonShow;

    public void AnimationEvent()
    {
        if (Event_AnimationPlayOver != null)
        {
            Event_AnimationPlayOver();
        }
    }

    public void RibbonShow()
    {
        if (Event_AnimationRibbonShow != null)
        {
            Event_AnimationRibbonShow();
        }
    }
}
