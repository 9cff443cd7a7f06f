using DG.Tweening;
using UnityEngine;

/// <summary>
/// The shared tweens of the order and factory boxes.
/// </summary>
public static class DOTweenUtil
{
    /// <summary>
    /// Drops a product icon by distance (local units) into the box below it, speeding up, over
    /// time seconds.
    /// </summary>
    public static Tweener PlayProductWidgetDropToBoxAnimation(ProductWidget widget, float distance, float time)
    {
        Transform target = widget.transform;
        return target.DOLocalMoveY(target.localPosition.y - distance, time).SetEase(Ease.InQuad);
    }

    /// <summary>
    /// The box cover squashes as the goods land and springs back.
    /// </summary>
    public static Sequence PlayBoxCoverDropAnimation(Transform cover)
    {
        Vector3 scale = cover.localScale;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(cover.DOScale(new Vector3(scale.x * 1.1f, scale.y * 0.9f, scale.z), 0.1f));
        sequence.Append(cover.DOScale(scale, 0.2f).SetEase(Ease.OutBack));
        return sequence;
    }
}
