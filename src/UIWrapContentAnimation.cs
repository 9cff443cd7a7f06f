/*
 * Plays staggered slide-and-fade tweens with DOTween on the items of a UIWrapContent under the
 * child named "Content", and can restore their opacity afterwards. PlayAnimationContent returns
 * the total duration so callers can wait for it.
 */
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIWrapContentAnimation : MonoBehaviour
{
    public AnimationCurve selfAnimationCurve;

    public AnimationCurve selfAnimationCurveOut;

    // Use this for initialization
    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Sets every Content child back to full opacity, for example after an Enter animation faded
    /// them to 0; each child needs a CanvasGroup.
    /// </summary>
    public void ReductionData()
    {
        foreach (Transform item in gameObject.transform.Find("Content"))
        {
            item.GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    public float PlayAnimationContent(UIWrapContent UIWrap, UIWrapContentAnimationEnum type)
    {
        Dictionary<int, UIWrapContentItem> content = new Dictionary<int, UIWrapContentItem>();
        int index = 0;
        foreach (Transform item in gameObject.transform.Find("Content"))
        {
            // Children named "-1" are reset to full opacity and are not animated.
            if (item.name == "-1")
            {
                if (item.GetComponent<CanvasGroup>() != null)
                {
                    item.GetComponent<CanvasGroup>().alpha = 1;
                }
            }
        }
        foreach (UIWrapContentItem item in UIWrap.ListItem)
        {
            // Items with index -1 are made fully visible and skipped, and for a repeated index
            // only the first item is kept.
            if (item.index != -1)
            {
                if (!content.ContainsKey(item.index))
                {
                    content.Add(item.index, item);
                }
                
            }
            else
            {
                item.GetComponent<CanvasGroup>().alpha = 1;
            }
            
            ++index;
        }
        // Sorted by index from highest to lowest, so the highest-indexed item starts first and
        // each later one waits another 0.15 seconds.
        Dictionary<int, UIWrapContentItem> data = content.OrderByDescending(p => p.Key).ToDictionary(p => p.Key, o => o.Value); 
        index = 0;
        foreach (KeyValuePair<int, UIWrapContentItem> item in data)
        {
            if (type == UIWrapContentAnimationEnum.Enter)
            {
                Vector2 vector = item.Value.GetComponent<RectTransform>().anchoredPosition;
                // Enter slides the item 450 units down over 0.8 seconds and starts fading it out
                // 0.4 seconds after its own start delay.
                item.Value.GetComponent<RectTransform>().DOAnchorPosY(vector.y - 450, 0.8f).SetEase (selfAnimationCurve).SetDelay(0.15f * index);
                item.Value.GetComponent<CanvasGroup>().DOFade(0, 0.4f).SetDelay(0.4f + 0.15f * index);
            }
            else
            {
                Vector2 vector = item.Value.GetComponent<RectTransform>().anchoredPosition;
                // The other type first places the item 450 units lower, then tweens it back to its
                // original height while fading it in.
                item.Value.GetComponent<RectTransform>().anchoredPosition = new Vector2(vector.x, vector.y - 450);
                item.Value.GetComponent<RectTransform>().DOAnchorPosY(vector.y, 0.8f).SetEase(selfAnimationCurveOut).SetDelay(0.15f * index);
                item.Value.GetComponent<CanvasGroup>().DOFade(1, 0.6f).SetDelay(0.2f + 0.15f * index);
            }
            ++index;
        }

        // For example, four animated items give 4 × 0.15 + 0.8 = 1.4 seconds.
        return index * 0.15f + 0.8f;
    }
}
