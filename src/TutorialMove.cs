/*
 * Endlessly tweens a UI element's anchored position toward a target, eased by myCurve, starting on
 * Start or restarting through PlayMoveAnimation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialMove : MonoBehaviour
{
    public float duration;
    public AnimationCurve myCurve;
    public bool autoStart = true;
    public Vector2 moveDistance = new Vector2(0, 24);

    void Start()
    {
        if (autoStart)
        {
            RectTransform rt = GetComponent<RectTransform>();
            // With the default offset (0, 24), an element at (10, 5) loops toward (10, 29).
            Vector2 endPos = rt.anchoredPosition + moveDistance;
            rt.DOAnchorPos(endPos, duration)
                .SetLoops(-1)
                .SetEase(myCurve);
        }
    }

    public void PlayMoveAnimation(Vector2 startPos, Vector2 endPos)
    {
        RectTransform rt = GetComponent<RectTransform>();

        if (DOTween.IsTweening(rt))
        {
            // Without this, the old endless tween would keep driving anchoredPosition alongside
            // the new one.
            DOTween.Kill(rt);
        }

        rt.anchoredPosition = startPos;

        rt.DOAnchorPos(endPos, duration)
            .SetLoops(-1)
            .SetEase(myCurve);
    }
}
