/*
 * Slides UI panels in and out with DOTween, one panel per index: each index has a target
 * transform, an optional dimming mask image, a running tween in Current and its last mode in
 * CurrentMode. PlayAnimation kills the index's previous tween, moves the panel between local y
 * -220 and the origin with a curve from one of two arrays, and fades the mask alongside.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIAnimCtr : MonoBehaviour
{
    /// <summary>
    /// Element 0 eases hiding (SmallToScale) and element 1 eases showing (BigToScale);
    /// AnimationClipTipObject is used instead when PlayCilpType is not 0.
    /// </summary>
    public AnimationCurve[] AnimationClip;
    public AnimationCurve[] AnimationClipTipObject;
    public Transform[] Tagerttransform;
    public Transform[] MaskTranform;
    /// <summary>
    /// Last mode per index; only two entries by default, so indexes above 1 need a longer array.
    /// </summary>
    public UIAppearAnimationEnum[] CurrentMode = new UIAppearAnimationEnum[] { UIAppearAnimationEnum.Normol, UIAppearAnimationEnum.Normol };
    public float AnimationTime = 0.5f;
    /// <summary>
    /// Running tween per index, kept so the next call can kill it before starting another.
    /// </summary>
    Tweener[] Current = new Tweener[6];

    public Tweener PlayAnimation(UIAppearAnimationEnum Will, int Index =0, int Type = 0 , int PlayCilpType = 0)
    {
        // Type 1 does nothing while the panel is still in Normol mode; a Normol request on a
        // Normol panel is also ignored.
        if (CurrentMode[Index] == UIAppearAnimationEnum.Normol&&Type ==1)
            return null;
        if (CurrentMode[Index] == Will && CurrentMode[Index] == UIAppearAnimationEnum.Normol)
            return null;
        // The previous tween is killed before the switch, so an unhandled Will value still stops
        // it and then returns null.
        Current[Index].Kill();
        switch (Will)
        {
            case UIAppearAnimationEnum.SmallToScale:
                // Hide: snaps to the origin, slides to y -220, then deactivates the panel.
                Tagerttransform[Index].localPosition = Vector3.zero;
                if (PlayCilpType == 0)
                {
                    Current[Index] = Tagerttransform[Index].DOLocalMove(Vector3.up * -220, AnimationTime).SetEase(AnimationClip[0]).OnComplete(() => { Tagerttransform[Index].gameObject.SetActive(false); });
                }
                else
                {
                    Current[Index] = Tagerttransform[Index].DOLocalMove(Vector3.up * -220, AnimationTime).SetEase(AnimationClipTipObject[0]).OnComplete(() => { Tagerttransform[Index].gameObject.SetActive(false); });
                }

                // The mask is optional: indexes beyond the array or with a null entry skip it;
                // otherwise it fades to transparent and is deactivated.
                if (MaskTranform.Length>Index&&MaskTranform[Index] != null)
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), AnimationTime).OnComplete(() => { MaskTranform[Index].gameObject.SetActive(false); });
                CurrentMode[Index] = UIAppearAnimationEnum.SmallToScale;
                return Current[Index];
            case UIAppearAnimationEnum.BigToScale:
                // Show: the panel is activated and starts from y -220, sliding to the origin.
                CurrentMode[Index] = UIAppearAnimationEnum.BigToScale;
                Tagerttransform[Index].gameObject.SetActive(true);
                Tagerttransform[Index].localPosition = Vector3.up * -220;
                if (PlayCilpType == 0)
                {
                    Current[Index] = Tagerttransform[Index].DOLocalMove(Vector3.zero, AnimationTime).SetEase(AnimationClip[1]);
                }
                else
                {
                    Current[Index] = Tagerttransform[Index].DOLocalMove(Vector3.zero, AnimationTime).SetEase(AnimationClipTipObject[1]);
                }
                if (MaskTranform.Length > Index && MaskTranform[Index] != null)
                {
                    // The mask's tweens are killed first so a fade-out still running cannot finish
                    // and deactivate it; it then fades to about 57% black.
                    MaskTranform[Index].GetComponent<Image>().DOKill();
                    MaskTranform[Index].gameObject.SetActive(true);
                    MaskTranform[Index].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.5686275f), AnimationTime);

                }
                return Current[Index];
            default:
                break;
        }
        return null;
    }
}
