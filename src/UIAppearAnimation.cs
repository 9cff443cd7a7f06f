/*
 * Plays show and hide animations on target transforms chosen by index. It scales them with DOTween
 * on inspector curves, optionally fades a CanvasGroup, and dims a mask image behind them.
 * CurrentMode records per index whether the target was last grown or shrunk, and the guards read
 * it to skip repeated requests. Current holds the running scale tween per index, so each new call
 * kills the previous one before starting. CurrentMode has two entries, so any method that reads or
 * writes it needs Index 0 or 1.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class UIAppearAnimation : MonoBehaviour
{
    public UIAppearAnimationEnum[] CurrentMode = new UIAppearAnimationEnum[2] { UIAppearAnimationEnum.Normol, UIAppearAnimationEnum.Normol };
    /// <summary>
    /// Raised from the tweens' OnStart and OnComplete only when PlayAnimation is called with isUI
    /// true.
    /// </summary>
    public Action<UIAppearAnimationEnum, int> Event_AnimationStart;
    public Action<UIAppearAnimationEnum, int> Event_AnimationEnd;
    /// <summary>
    /// Entry 0 eases the shrink and entry 1 the grow. AnimationClipTipObject has the same layout
    /// and is used by PlayAnimationField when PlayCilpType is nonzero.
    /// </summary>
    public AnimationCurve[] AnimationClip;
    public AnimationCurve[] AnimationClipTipObject;

    public Transform[] Tagerttransform;

    public Transform[] MaskTranform;
    public float AnimationTime = 0.5f;

    Tweener[] Current = new Tweener[6];
    /// <summary>
    /// 界面显示
    /// </summary>
    /// <param name="Will"></param>
    public Tweener PlayAnimation(UIAppearAnimationEnum Will, int Index = 0, Action startCallback = null, Action endCallback = null, int Type = 0, bool isUI = true)
    {
        // Type 1 on a target still in Normol returns null without touching it. A Normol request on
        // a target already in Normol also returns null. Any other Normol request kills the tween
        // and falls to the default case.
        if (CurrentMode[Index] == UIAppearAnimationEnum.Normol && Type == 1)
        {
            return null;
        }
        if (CurrentMode[Index] == Will && CurrentMode[Index] == UIAppearAnimationEnum.Normol)
        {
            return null;
        }
        Current[Index].Kill();
        switch (Will)
        {
            case UIAppearAnimationEnum.SmallToScale:

                // A target smaller than half size is reset to full size so the shrink has a
                // visible range; for example, a scale of 0.3 jumps to 1 first.
                if (Tagerttransform[Index].localScale.x < 0.5f)
                {
                    Tagerttransform[Index].localScale = Vector3.one;
                }

                // Vector3.zero times 0.4 is still zero, so the target shrinks fully. On completion
                // the target is deactivated before the end event and callback run.
                Current[Index] = Tagerttransform[Index].DOScale(Vector3.zero * 0.4f, AnimationTime).SetEase(AnimationClip[0]).OnStart(() =>
                 {
                     if (isUI)
                     {
                         Event_AnimationStart?.Invoke(UIAppearAnimationEnum.SmallToScale, Index);
                     }
                     if (startCallback != null)
                     {
                         startCallback();
                     }

                 }).OnComplete(() =>
                {
                    Tagerttransform[Index].gameObject.SetActive(false);
                    if (isUI)
                    {
                        Event_AnimationEnd?.Invoke(UIAppearAnimationEnum.SmallToScale, Index);
                    }

                    if (endCallback != null)
                    {
                        endCallback();
                    }

                });
                // For SmallToScale this call only adds a CanvasGroup if one is missing; it starts
                // no fade tween.
                ChangBothAnimation(Tagerttransform[Index].gameObject, Will);
                if (MaskTranform.Length > Index && MaskTranform[Index] != null)
                {
                    // The mask fades to transparent and is deactivated when the fade ends.
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), AnimationTime).OnComplete(() =>
                    {
                        MaskTranform[Index].gameObject.SetActive(false);
                    });
                }
                CurrentMode[Index] = UIAppearAnimationEnum.SmallToScale;

                return Current[Index];

            case UIAppearAnimationEnum.BigToScale:
                CurrentMode[Index] = UIAppearAnimationEnum.BigToScale;
                Tagerttransform[Index].gameObject.SetActive(true);
                // The grow starts from 0.4 scale, whatever the current size.
                Tagerttransform[Index].localScale = Vector3.one * 0.4f;
                Current[Index] = Tagerttransform[Index].DOScale(Vector3.one, AnimationTime).SetEase(AnimationClip[1]).OnComplete(() =>
                   {
                       if (isUI)
                       {
                           Event_AnimationEnd?.Invoke(UIAppearAnimationEnum.BigToScale, Index);
                       }

                       if (endCallback != null)
                       {
                           endCallback();
                       }
                   }).OnStart(() =>
                 {
                     if (isUI)
                     {
                         Event_AnimationStart?.Invoke(UIAppearAnimationEnum.BigToScale, Index);
                     }
                     if (startCallback != null)
                     {
                         startCallback();
                     }
                 });
                // Fades the target's CanvasGroup from 0 to 1 over AnimationTime alongside the
                // scale.
                ChangBothAnimation(Tagerttransform[Index].gameObject, Will);
                if (MaskTranform.Length > Index && MaskTranform[Index] != null)
                {
                    // Killing the mask tweens first stops a pending fade-out whose OnComplete
                    // would otherwise deactivate the mask just shown.
                    MaskTranform[Index].GetComponent<Image>().DOKill();
                    MaskTranform[Index].gameObject.SetActive(true);
                    // The mask dims to black at alpha 145/255, about 0.57.
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 145.0f / 255.0f), AnimationTime);
                }

                return Current[Index];

            default:
                return null;

        }
    }

    /// <summary>
    /// 界面显示
    /// </summary>
    /// <param name="Will"></param>
    public Tweener PlayAnimation(UIAppearAnimationEnum Will, Vector3 TagerStartScale, int Index = 0)
    {
        // Variant that takes a caller-given scale and has no guards, events, callbacks, fade or
        // mask. It either shrinks from TagerStartScale to zero and deactivates, or grows from zero
        // to TagerStartScale.
        Current[Index].Kill();
        switch (Will)
        {
            case UIAppearAnimationEnum.SmallToScale:
                Tagerttransform[Index].localScale = TagerStartScale;
                Current[Index] = Tagerttransform[Index].DOScale(Vector3.zero, AnimationTime).SetEase(AnimationClip[0]).OnComplete(() =>
                   {
                       Tagerttransform[Index].gameObject.SetActive(false);
                   });
                CurrentMode[Index] = UIAppearAnimationEnum.SmallToScale;
                return Current[Index];

            case UIAppearAnimationEnum.BigToScale:
                CurrentMode[Index] = UIAppearAnimationEnum.BigToScale;
                Tagerttransform[Index].gameObject.SetActive(true);
                Tagerttransform[Index].localScale = Vector3.zero;
                Current[Index] = Tagerttransform[Index].DOScale(TagerStartScale, AnimationTime).SetEase(AnimationClip[1]);
                return Current[Index];
            default:
                return null;
        }
    }

    /// <summary>
    /// Instantly hides each target, marks it shrunk and zeroes its scale without killing running
    /// tweens. The loop needs no more targets than the two CurrentMode entries.
    /// </summary>
    public void PlayAnimationToSmall(int Index = 0)
    {
        for (int a = 0; a < Tagerttransform.Length; a++)
        {
            Tagerttransform[a].gameObject.SetActive(false);
            CurrentMode[a] = UIAppearAnimationEnum.SmallToScale;
            Tagerttransform[a].transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Deactivates the first two targets without changing CurrentMode, scale or tweens, so at least
    /// two targets are required.
    /// </summary>
    public void PlayAnimationToEanble()
    {
        Tagerttransform[0].gameObject.SetActive(false);
        Tagerttransform[1].gameObject.SetActive(false);
    }
    /// <summary>
    /// Uses the same guards as PlayAnimation, but has no CanvasGroup fade, events or callbacks.
    /// PlayCilpType 0 picks AnimationClip and any other value picks AnimationClipTipObject.
    /// </summary>
    public Tweener PlayAnimationField(UIAppearAnimationEnum Will, int Index = 0, int Type = 0, int PlayCilpType = 0)
    {
        if (CurrentMode[Index] == UIAppearAnimationEnum.Normol && Type == 1)
        {
            return null;
        }
        if (CurrentMode[Index] == Will && CurrentMode[Index] == UIAppearAnimationEnum.Normol)
        {
            return null;
        }
        Current[Index].Kill();
        switch (Will)
        {
            case UIAppearAnimationEnum.SmallToScale:
                if (PlayCilpType == 0)
                {
                    Current[Index] = Tagerttransform[Index].DOScale(Vector3.zero, AnimationTime).SetEase(AnimationClip[0]).OnComplete(() =>
                   {
                       Tagerttransform[Index].gameObject.SetActive(false);
                   });
                }
                else
                {
                    Current[Index] = Tagerttransform[Index].DOScale(Vector3.zero, AnimationTime).SetEase(AnimationClipTipObject[0]).OnComplete(() =>
                   {
                       Tagerttransform[Index].gameObject.SetActive(false);
                   });

                }
                if (MaskTranform.Length > Index && MaskTranform[Index] != null)
                {
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), AnimationTime).OnComplete(() =>
                    {
                        MaskTranform[Index].gameObject.SetActive(false);
                    });
                }
                CurrentMode[Index] = UIAppearAnimationEnum.SmallToScale;
                return Current[Index];


            case UIAppearAnimationEnum.BigToScale:
                CurrentMode[Index] = UIAppearAnimationEnum.BigToScale;
                // Unlike PlayAnimation, the grow starts from the target's current scale, so a
                // fully shrunk target grows from zero.
                Tagerttransform[Index].gameObject.SetActive(true);


                if (PlayCilpType == 0)
                {
                    Current[Index] = Tagerttransform[Index].DOScale(Vector3.one, AnimationTime).SetEase(AnimationClip[1]);
                }
                else
                {
                    Current[Index] = Tagerttransform[Index].DOScale(Vector3.one, AnimationTime).SetEase(AnimationClipTipObject[1]);

                }
                // Shows the mask and dims it to alpha 145/255 over AnimationTime.
                if (MaskTranform.Length > Index && MaskTranform[Index] != null)
                {
                    MaskTranform[Index].gameObject.SetActive(true);
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 145.0f / 255.0f), AnimationTime);
                }

                return Current[Index];

            default:
                return null;

        }
    }

    /// <summary>
    /// 浸入隐退
    /// </summary>
    /// <param name="TagertGame"></param>
    /// <param name="State"></param>
    public Tweener ChangBothAnimation(GameObject TagertGame, UIAppearAnimationEnum State)
    {
        Tweener tween = null;
        // Ensures the target has a CanvasGroup. For Normol it then fades the group from 1 to 0 in
        // 0.15 seconds, and for BigToScale from 0 to 1 over AnimationTime. Any other state returns
        // null with no tween.
        if (TagertGame.GetComponent<CanvasGroup>() == null)
        {
            TagertGame.gameObject.AddComponent<CanvasGroup>();
        }
        if (State == UIAppearAnimationEnum.Normol)
        {
            TagertGame.GetComponent<CanvasGroup>().alpha = 1;
            tween = DOTween.To(x => {
                TagertGame.GetComponent<CanvasGroup>().alpha = x;
            }, 1, 0, 0.15f);
            return tween;
        }
        else if (State == UIAppearAnimationEnum.BigToScale)
        {
            TagertGame.GetComponent<CanvasGroup>().alpha = 0;
            tween = DOTween.To(((x) => { TagertGame.GetComponent<CanvasGroup>().alpha = x; }), 0, 1, AnimationTime);
            return tween;
        }
        return tween;
    }
}
