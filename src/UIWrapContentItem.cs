using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class UIWrapContentItem : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public int index;

    protected UIWrapContent wrapContent;
    protected RectTransform rectTransform;
    protected bool dragResponse = true;

    public UIWrapContent WrapContent
    {
        set
        {
            wrapContent = value;
        }
    }

    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            index = value;

            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            // Setting Index repositions and resizes the item and renames it.
            rectTransform.anchoredPosition = wrapContent.GetAnchoredPositionByIndex(index);
            rectTransform.sizeDelta = new Vector2(wrapContent.cellWidth, wrapContent.cellHeight);
            // The name is zero padded to the digit count of the window size, so with a 10 item
            // window index 7 becomes 07.
            int length = (wrapContent.rowLimit * wrapContent.columnLimit).ToString().Length;
            this.name = string.Format("{0:D" + length + "}", index);

            // Pooled items at index -1 are not passed to the data callback.
            if (wrapContent.onInitializeItem != null&& index>=0)
            {
                wrapContent.onInitializeItem(this.gameObject, index);
            }
        }
    }

    /// <summary>
    /// Moves the item for a new index without resizing, renaming or calling the data callback.
    /// </summary>
    public int Index_Update
    {
        get
        {
            return index;
        }
        set
        {
            index = value;
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            rectTransform.anchoredPosition = wrapContent.GetAnchoredPositionByIndex(index);
        }
    }

    public bool DragResponse
    {
        get
        {
            return dragResponse;
        }
        set
        {
            dragResponse = value;
        }
    }

    #region 滚动事件
    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (wrapContent != null)
        {
            wrapContent.OnScrollBeginDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (wrapContent != null)
        {
            wrapContent.OnScrollEndDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // DragResponse turns off forwarding of drag movement only; begin and end drag still reach
        // the list.
        if (dragResponse && wrapContent != null)
        {
            wrapContent.OnScrollDrag(eventData);
        }
    }
    #endregion

}
