using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Awake reads the ScrollRect unconditionally, so the attribute guarantees it exists.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class AutoHideScrollBar : MonoBehaviour {

    private ScrollRect scrollRect;
    private bool isDragging = false;

    private Tweener horizontalTweener;
    private Tweener verticalTweener;

    private CanvasGroup horizontalCanvasGroup;
    private CanvasGroup verticalCanvasGroup;

    public float autoHideThresholdVelocity = 2;
    public float autoHideTimeLength = 0.5f;

    void Awake()
    {
        scrollRect = this.GetComponent<ScrollRect>();
        // Any scroll movement, including inertia after release, marks the bars as active and shows
        // them.
        scrollRect.onValueChanged.AddListener(ScrollRect_OnValueChanged);

        if (scrollRect.horizontalScrollbar != null)
        {
            // Fading works through CanvasGroup alpha, so one is added when the scrollbar lacks it.
            horizontalCanvasGroup = scrollRect.horizontalScrollbar.GetComponent<CanvasGroup>();
            if (horizontalCanvasGroup == null)
            {
                horizontalCanvasGroup = scrollRect.horizontalScrollbar.gameObject.AddComponent<CanvasGroup>();
            }
        }

        if (scrollRect.verticalScrollbar != null)
        {
            verticalCanvasGroup = scrollRect.verticalScrollbar.GetComponent<CanvasGroup>();
            if (verticalCanvasGroup == null)
            {
                verticalCanvasGroup = scrollRect.verticalScrollbar.gameObject.AddComponent<CanvasGroup>();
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
        if (isDragging)
        {
            // Once inertia drops to the threshold the bars fade once; isDragging is cleared so the
            // fade is not restarted every frame.
            if (Mathf.Abs(scrollRect.velocity.magnitude) <= autoHideThresholdVelocity)
            {
                isDragging = false;
                PlayHideScrollBarAnimation();
            }
        }
	}

    void ScrollRect_OnValueChanged(Vector2 delta)
    {
        isDragging = true;
        ShowScrollBar();
    }

    void ShowScrollBar()
    {
        // Killing a running fade first keeps it from dragging alpha back down after it is set to
        // 1.
        if (horizontalTweener != null)
        {
            TweenExtensions.Kill(horizontalTweener);
            horizontalTweener = null;
        }

        if (verticalTweener != null)
        {
            TweenExtensions.Kill(verticalTweener);
            verticalTweener = null;
        }

        if (horizontalCanvasGroup != null)
        {
            horizontalCanvasGroup.alpha = 1;
        }

        if (verticalCanvasGroup != null)
        {
            verticalCanvasGroup.alpha = 1;
        }
    }

    void PlayHideScrollBarAnimation()
    {
        // A fade is started only when none is stored; the stored tweener is cleared only by
        // ShowScrollBar.
        if (horizontalTweener == null && horizontalCanvasGroup != null)
        {
            horizontalTweener = horizontalCanvasGroup.DOFade(0, autoHideTimeLength);
        }

        if (verticalTweener == null && verticalCanvasGroup != null)
        {
            verticalTweener = verticalCanvasGroup.DOFade(0, autoHideTimeLength);
        }
    }
}
