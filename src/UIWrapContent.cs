using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

[ExecuteInEditMode]
public class UIWrapContent : MonoBehaviour
{
    /// <summary>
    /// Receives the recycled item object and the data index it now shows.
    /// </summary>
    public delegate void OnInitializeItem(GameObject go, int dataIndex);
    public delegate void OnCreateItem(GameObject go);
    public OnInitializeItem onInitializeItem;
    public OnCreateItem onCreateItem;
    /// <summary>
    /// 滚动方向
    /// </summary>
    public enum Arrangement
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Tooltip("每行容纳的数量")]
    public int rowLimit = 5;
    [Tooltip("每列容纳的数量")]
    public int columnLimit = 1;

    public Arrangement arrangement;
    public float cellWidth = 200;
    public float cellHeight = 200;
    public float cellWidthSpace = 0;
    public float cellHeightSpace = 0;

    public float contentPaddingTop = 0;
    public float contentPaddingLeft = 0;

    /// <summary>
    /// Only applies when changeViewSize is set; caps how many lines size the view.
    /// </summary>
    [Tooltip("可视显示最多行列数（如果超过这个数值后 布局将不再改变）注：需要勾选changeViewSize")]
    public int viewItemCountLimit = 6;
    public bool changeViewSize = false;

    [Tooltip("ScrollRect")]
    public ScrollRect scrollRect;
    [Tooltip("Content")]
    public RectTransform content;
    [Tooltip("ItemPrefab")]
    public GameObject goItemPrefab;

    /// <summary>
    /// Line index last used to fill items; -1 forces the first scroll update to refill.
    /// </summary>
    protected int currentScrollIndex = -1;
    public int dataCount = 0;

    protected RectTransform selfRectTransform;
    /// <summary>
    /// listItem holds active items; unUseItem holds deactivated items waiting for reuse.
    /// </summary>
    protected List<UIWrapContentItem> listItem = new List<UIWrapContentItem>();
    protected Queue<UIWrapContentItem> unUseItem = new Queue<UIWrapContentItem>();

    // snap
    public bool snapToItemEnabled = false;
    [Tooltip("Arrangement垂直请将Content pivot设置为 ( 0.5 , 1.0 );Arrangement水平请将Content pivot设置为 ( 0, 0.5 )")]
    public float snapTime = 0.5f;
    protected bool isBeginDrag = false;
    protected bool isEndDrag = false;
    protected bool isSnapping = false;
    protected float snapTimer = 0;
    protected Vector2 snapEndPosition = Vector2.zero;
    protected bool isSnappingToItem = false;
    protected int snapEndIndex = -1;
    protected UIWrapContentItem snapTarget = null;
    protected Action<UIWrapContentItem> snapEndCallback = null;

    public List<UIWrapContentItem> ListItem { get { return listItem; } }

    void Awake()
    {
        selfRectTransform = GetComponent<RectTransform>();

        // Scroll changes drive recycling; pointer down and up drive the snap state machine.
        scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
        EventTrigger scrollEventTrigger = scrollRect.GetComponent<EventTrigger>();
        if (scrollEventTrigger == null)
        {
            scrollEventTrigger = scrollRect.gameObject.AddComponent<EventTrigger>();
        }
        scrollEventTrigger.AddPointerDown(OnScrollPointerDown);
        scrollEventTrigger.AddPointerUp(OnScrollPointerUp);
    }

    void Update()
    {
        // 自动吸附
        if (snapToItemEnabled && isBeginDrag && isEndDrag)
        {
            // Snapping waits until the released content has slowed below 5 units per second.
            if (scrollRect.velocity.magnitude < 5)
            {
                isBeginDrag = false;
                isEndDrag = false;
                isSnapping = true;
                snapTimer = 0;
                snapEndIndex = GetScrollLineSnapIndexByContent();
            }
        }

        if (isSnapping || isSnappingToItem)
        {
            snapTimer += Time.deltaTime;

            Vector3 anchoredPos = content.anchoredPosition;
            if (arrangement == Arrangement.Horizontal)
            {
                // 水平排版
                if (isSnapping)
                {
                    // Horizontal content moves left to show later columns, so the target x is
                    // negative; e.g. index 3 with width 200 and spacing 10 gives -630.
                    anchoredPos.x = -snapEndIndex * (cellWidth + cellWidthSpace);
                }
                else
                {
                    anchoredPos.x = snapEndPosition.x;
                }
            }
            else
            {
                // 垂直排版
                if (isSnapping)
                {
                    // Vertical content moves up to show later rows, so the target y is positive.
                    anchoredPos.y = snapEndIndex * (cellHeight + cellHeightSpace);
                }
                else
                {
                    anchoredPos.y = snapEndPosition.y;
                }
            }

            // The lerp factor grows with snapTimer, so movement ends once within 2 units or when
            // snapTime has elapsed, then the target is set exactly.
            if (Vector2.Distance(content.anchoredPosition, anchoredPos) > 2 && snapTimer < snapTime)
            {
                content.anchoredPosition = Vector2.Lerp(content.anchoredPosition, anchoredPos, snapTimer / snapTime);
            }
            else
            {
                content.anchoredPosition = anchoredPos;
                // Zeroing velocity stops ScrollRect inertia from pulling the content off the
                // snapped spot.
                scrollRect.velocity = Vector2.zero;
                isSnapping = false;
                snapTimer = 0;

                if (isSnappingToItem)
                {
                    if (snapEndCallback != null)
                    {
                        // The callback and target are cleared after one call so a later snap
                        // cannot invoke them again.
                        snapEndCallback(snapTarget);
                        snapEndCallback = null;
                        snapTarget = null;
                    }
                }
                isSnappingToItem = false;
            }
        }// snap
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="dataCount">数据数量 </param>
    /// <param name="resetPosition">是否重置位置 </param>
    public void Init(int dataCount, bool resetPosition = false)
    {
        if (scrollRect == null || content == null || goItemPrefab == null)
        {
            Debug.LogError("异常:请检测<" + gameObject.name + ">对象上UIWarpContent对应ScrollRect、Content、GoItemPrefab 是否存在值...." + scrollRect + " _" + content + "_" + goItemPrefab);
            return;
        }

        // A negative count is ignored and leaves the current layout untouched.
        if (dataCount < 0)
            return;

        SetDataCount(dataCount, resetPosition);
        UpdateContentItem(GetScrollLineIndexByContent(), true);
    }

    protected virtual void SetDataCount(int count, bool resetPosition = false)
    {
        // An unchanged count skips resizing unless the position is to be reset.
        if (this.dataCount == count && !resetPosition)
            return;

        // A running line snap is cancelled because its target index may no longer exist.
        isSnapping = false;
        this.dataCount = count;

        UpdateContentSize(resetPosition);
    }

    [ContextMenu("Execute")]
    public void UpdateItem()
    {
        UpdateContentItem(GetScrollLineIndexByContent(), true);
    }

    /// <summary>
    /// 计算Content的尺寸
    /// </summary>
    protected void UpdateContentSize(bool resetPosition = false)
    {
        Vector2 contentSize = Vector2.zero;
        Vector2 viewSize = Vector2.zero;
        float arrangementWidth = cellWidth + cellWidthSpace;
        float arrangementHeight = cellHeight + cellHeightSpace;

        switch (arrangement)
        {
            // 水平排版 横向滚动
            case Arrangement.Horizontal:
                // Horizontal layout fills each column with rowLimit items; e.g. 11 items with
                // rowLimit 5 make 3 columns.
                int countColumnLimit = Mathf.CeilToInt((float)dataCount / rowLimit);
                contentSize = new Vector2(arrangementWidth * countColumnLimit, arrangementHeight * rowLimit);
                if (changeViewSize)
                {
                    int visableColumnCount = Mathf.Min(countColumnLimit, viewItemCountLimit);
                    viewSize = new Vector2(arrangementWidth * visableColumnCount, arrangementHeight * rowLimit);
                }
                else
                {
                    viewSize = selfRectTransform.rect.size;
                }

                // columnLimit is overwritten with the visible column count plus two spare columns
                // so items can be reused while partly off screen.
                columnLimit = (int)(viewSize.x / arrangementWidth) + 2;
                break;// 垂直排版 竖向滚动
            case Arrangement.Vertical:
                // Vertical layout fills each row with columnLimit items.
                int countRowLimit = Mathf.CeilToInt((float)dataCount / columnLimit);
                contentSize = new Vector2(arrangementWidth * columnLimit, arrangementHeight * countRowLimit);
                if (changeViewSize)
                {
                    int visableRowCount = Mathf.Min(countRowLimit, viewItemCountLimit);
                    viewSize = new Vector2(arrangementWidth * columnLimit, arrangementHeight * visableRowCount);
                }
                else
                {
                    viewSize = selfRectTransform.rect.size;
                }

                // rowLimit is overwritten with the visible row count plus two spare rows; e.g. a
                // 600 high view with 200 rows gives 5.
                rowLimit = (int)(viewSize.y / arrangementHeight) + 2;
                break;
        }

        // 增加Left补贴
        contentSize.x += contentPaddingLeft * 2;
        // 增加Bottom补贴
        contentSize.y += contentPaddingTop * 2;
        content.sizeDelta = contentSize;
        // Items and the index maths assume a top-left anchored and pivoted content.
        content.anchorMin = new Vector2(0, 1);
        content.anchorMax = new Vector2(0, 1);
        content.pivot = new Vector2(0, 1);

        // 增加Left补贴
        viewSize.x += contentPaddingLeft * 2;
        // 增加Bottom补贴
        viewSize.y += contentPaddingTop * 2;
        // 自动调整视图大小
        if (changeViewSize)
        {
            selfRectTransform.sizeDelta = viewSize;
        }

        // ScrollRect控制
        bool enableScrollRect = false;
        if (arrangement == Arrangement.Horizontal)
        {
            // 水平排版
            float leftDistance = content.localPosition.x - content.pivot.x * content.sizeDelta.x;
            float rightDistance = leftDistance + content.sizeDelta.x;

            float selfLeftDistance = selfRectTransform.rect.xMin - leftDistance;
            float selfRightDistance = selfRectTransform.rect.xMax - rightDistance;

            // If content ends left of the view edge after shrinking, it is shifted back by the
            // smaller gap.
            if (selfRightDistance > 0)
            {
                if (Mathf.Abs(selfRightDistance) < Mathf.Abs(selfLeftDistance))
                {
                    // 往右移动
                    content.anchoredPosition += new Vector2(selfRightDistance, 0);
                }
                else
                {
                    // 往左移动
                    content.anchoredPosition += new Vector2(selfLeftDistance, 0);
                }
            }
            // Scrolling is disabled when the content fits inside the view, and the scrollbars are
            // hidden with it.
            enableScrollRect = content.rect.size.x > selfRectTransform.rect.size.x;
        }
        else
        {
            // 垂直排版
            float topDistance = content.localPosition.y - content.pivot.y * content.sizeDelta.y;
            float bottomDistance = topDistance + content.sizeDelta.y;

            float selfTopDistance = selfRectTransform.rect.yMin - topDistance;
            float selfBottomDistance = selfRectTransform.rect.yMax - bottomDistance;

            if (selfTopDistance < 0)
            {
                if (Mathf.Abs(selfTopDistance) < Mathf.Abs(selfBottomDistance))
                {
                    // 往下移动
                    content.anchoredPosition += new Vector2(0, selfTopDistance);
                }
                else
                {
                    // 往上移动
                    content.anchoredPosition += new Vector2(0, selfBottomDistance);
                }
            }
            enableScrollRect = content.rect.size.y > selfRectTransform.rect.size.y;
        }


        // 重置位置
        if (resetPosition)
        {
            // Reset runs after the edge correction, so it overrides any shift made above.
            content.anchoredPosition = Vector2.zero;
        }

        // 如果Content尺寸未达到ScrollRect本身的显示大小
        scrollRect.enabled = enableScrollRect;
        if (scrollRect.horizontalScrollbar != null)
        {
            scrollRect.horizontalScrollbar.gameObject.SetActive(enableScrollRect);
        }
        if (scrollRect.verticalScrollbar != null)
        {
            scrollRect.verticalScrollbar.gameObject.SetActive(enableScrollRect);
        }
    }

    /// <summary>
    /// 将Content移动到指定索引对应的合法位置
    /// </summary>
    /// <param name="index">目标行列索引 </param>
    /// <param name="time">移动时间 </param>
    /// <param name="callBack">移动结束回调 </param>
    public void MoveLegalPositionAccordingToIndex(int index, float time = 0, Action callBack = null)
    {
        Vector2 legalVector2;
        Vector2 selfSize = this.GetComponent<RectTransform>().rect.size;
        Vector2 contentSize = content.sizeDelta;

        if (arrangement == Arrangement.Horizontal)
        {
            // Spacing is counted index - 1 times; at index 0 this subtracts one spacing.
            legalVector2 = new Vector2(-(cellWidth * index + cellWidthSpace * (index - 1) + contentPaddingLeft), content.anchoredPosition.y);
            // Content that fits the view always moves to 0; otherwise the target is clamped to the
            // last full page.
            if (contentSize.x <= selfSize.x)
            {
                legalVector2 = new Vector2(0, content.anchoredPosition.y);
            }
            else if (Mathf.Abs(legalVector2.x) > Mathf.Abs(contentSize.x - selfSize.x))
            {
                legalVector2 = new Vector2(-(contentSize.x - selfSize.x), content.anchoredPosition.y);
            }
        }
        else
        {
            legalVector2 = new Vector2(content.anchoredPosition.x, contentPaddingTop + cellHeight * index + cellHeightSpace * (index - 1));
            if (contentSize.y <= selfSize.y)
            {
                legalVector2 = new Vector2(legalVector2.x, 0);
            }
            else if (legalVector2.y > contentSize.y - selfSize.y)
            {
                legalVector2 = new Vector2(legalVector2.x, contentSize.y - selfSize.y);
            }
        }

        // DOTween animates the move; with time 0 it still completes through the tween before the
        // callback runs.
        content.DOAnchorPos(legalVector2, time).OnComplete(() =>
        {
            if(callBack != null) callBack();
        });
    }

    /// <summary>
    /// 创建各列中的Cell 刷新Cell
    /// </summary>
    /// <param name="startLineIndex">开始填充数据的行位置 </param>
    /// <param name="forceUpdate">强制更新每项Cell的位置 </param>
    protected void UpdateContentItem(int startLineIndex, bool forceUpdate = false)
    {
        // A negative start line is ignored.
        if (startLineIndex < 0)
            return;

        currentScrollIndex = startLineIndex;

        // 历史起始索引
        int oldStartIndex = 0;
        if (arrangement == Arrangement.Vertical)
        {
            // Vertical lines hold columnLimit items, horizontal lines hold rowLimit items, so the
            // first data index is line times items per line.
            oldStartIndex = startLineIndex * columnLimit;
        }
        else
        {
            oldStartIndex = startLineIndex * rowLimit;
        }
        // 当前结束索引
        int currentEndIndex = rowLimit * columnLimit + oldStartIndex;

        // 回收不需要的Item
        for (int i = listItem.Count - 1; i >= 0; i--)
        {
            UIWrapContentItem item = listItem[i];
            int itemIndex = item.Index;
            if (itemIndex < oldStartIndex || itemIndex >= currentEndIndex)
            {
                RecycleItem(item);
            }
        }

        //丢弃数据小于0或大于物体总数的item
        int min = dataCount;

        // Items whose index is past the data count are recycled.
        for (int i = min; i < currentEndIndex; i++)
        {
            UIWrapContentItem item = GetExistItem(i);
            if (item != null)
            {
                RecycleItem(item);
            }
        }

        // 回收Item
        while (listItem.Count > dataCount)
        {
            UIWrapContentItem item = GetExistItem(listItem.Count - 1);
            RecycleItem(item);
        }

        // 更新显示中的Item
        for (int i = oldStartIndex; i < currentEndIndex; i++)
        {
            int arrangePosition = i - oldStartIndex;

            if (i >= min)
            {
                // Once past the data end, items at or beyond this slot are recycled before the
                // loop stops.
                while (arrangePosition < listItem.Count)
                {
                    var lastItem = listItem[arrangePosition];
                    RecycleItem(lastItem);
                }
                break;
            }

            if (arrangePosition < listItem.Count)
            {
                // 创建
                UIWrapContentItem item = GetExistItem(i);
                if (item == null)
                {
                    // Indices inside the window without an item get one, reused from the pool when
                    // possible.
                    CreateItem(i);
                }
                else if (forceUpdate)
                {
                    // A forced update re-applies Index so position, name and data callback are
                    // refreshed.
                    item.Index = i;
                }
            }
            else
            {
                CreateItem(i);
            }
        }// 更新显示中的Item
    }// 创建各列中的Cell 刷新Cell

    /// <summary>
    /// 添加Item
    /// </summary>
    /// <param name="count">新增个数</param>
    public void AddItem(int count = 1, bool resetPosition = false)
    {
        // AddItem and DeleteItem do not check the resulting count; a negative total makes
        // Init-style checks absent here.
        SetDataCount(dataCount + count, resetPosition);
        UpdateContentItem(GetScrollLineIndexByContent(), true);
    }

    /// <summary>
    /// 删除Item
    /// </summary>
    /// <param name="count"></param>
    public void DeleteItem(int count = 1, bool resetPosition = false)
    {
        SetDataCount(dataCount - count, resetPosition);
        UpdateContentItem(GetScrollLineIndexByContent(), true);
    }

    /// <summary>
    /// 自动吸附Content到指定的Item上
    /// </summary>
    /// <param name="item"></param>
    /// <param name="endCallback"></param>
    public void SnapToItem(UIWrapContentItem item, Action<UIWrapContentItem> endCallback)
    {
        // An item already fully visible triggers the callback at once without moving.
        if (CheckItemInViewRange(item))
        {
            // 如果目标Item在视界内则直接返回
            endCallback(item);
        }
        else
        {
            // 不在视界内则需要吸附到指定目标
            snapEndPosition = GetItemSnapPosition(item);
            snapTarget = item;
            isSnappingToItem = true;
            snapTimer = 0;
            snapEndCallback = endCallback;
        }
    }

    /// <summary>
    /// 查询Item是否在显示区域内
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    protected bool CheckItemInViewRange(UIWrapContentItem item)
    {
        // Item positions are in content space with y going down, so the view range is the negated
        // content position.
        Vector3 itemPosition = GetAnchoredPositionByIndex(item.index);

        if (arrangement == Arrangement.Horizontal)
        {
            // 水平排版
            float left = itemPosition.x;
            float right = itemPosition.x + cellWidth;

            float viewLeft = -content.anchoredPosition.x;
            float viewRight = -content.anchoredPosition.x + selfRectTransform.sizeDelta.x;

            return left >= viewLeft && right <= viewRight;
        }
        else
        {
            // 垂直排版
            float top = itemPosition.y;
            float bottom = itemPosition.y - cellHeight;

            float viewTop = -content.anchoredPosition.y;
            float viewBottom = -content.anchoredPosition.y - selfRectTransform.sizeDelta.y;

            return bottom >= viewBottom && top <= viewTop;
        }
    }

    /// <summary>
    /// 获取目标的吸附坐标
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    protected Vector2 GetItemSnapPosition(UIWrapContentItem item)
    {
        Vector3 itemPosition = GetAnchoredPositionByIndex(item.index);
        Vector2 targetPosition = content.anchoredPosition;

        if (arrangement == Arrangement.Horizontal)
        {
            // 水平排版
            float left = itemPosition.x;
            float right = itemPosition.x + cellWidth;

            float viewLeft = -content.anchoredPosition.x;
            float viewRight = -content.anchoredPosition.x + selfRectTransform.sizeDelta.x;

            float xMoveLeft = left - viewLeft;
            float xMoveRight = viewRight - right;

            // The content moves by the smaller gap, aligning the item with the nearer edge.
            if (xMoveLeft < xMoveRight)
            {
                targetPosition.x -= xMoveLeft;
            }
            else
            {
                targetPosition.x += xMoveRight;
            }
        }
        else
        {
            // 垂直排版
            float top = itemPosition.y;
            float bottom = itemPosition.y - cellHeight;

            float viewTop = -content.anchoredPosition.y;
            float viewBottom = -content.anchoredPosition.y - selfRectTransform.sizeDelta.y;

            float yMoveTop = viewTop - top;
            float yMoveBottom = bottom - viewBottom;

            if (yMoveTop < yMoveBottom)
            {
                targetPosition.y += yMoveTop;
            }
            else
            {
                targetPosition.y -= yMoveBottom;
            }
        }

        return targetPosition;
    }

    #region item 列表处理

    /// <summary>
    /// 创建Item 如果有缓存则先取用
    /// </summary>
    protected virtual UIWrapContentItem CreateItem(int dataIndex)
    {
        UIWrapContentItem item;
        if (unUseItem.Count > 0)
        {
            // Pooled items are reactivated instead of instantiated.
            item = unUseItem.Dequeue();
            item.gameObject.SetActive(true);
        }
        else
        {
            GameObject go = AddChild(goItemPrefab, content.transform);
            // Prefabs without the item component get one added.
            if (go.GetComponent<UIWrapContentItem>() == null)
            {
                go.AddComponent<UIWrapContentItem>();
            }
            item = go.GetComponent<UIWrapContentItem>();
        }

        // WrapContent must be set before Index, because the Index setter reads layout values from
        // it.
        item.WrapContent = this;
        item.Index = dataIndex;

        RectTransform itemRectTransform = item.GetComponent<RectTransform>();
        itemRectTransform.sizeDelta = new Vector2(cellWidth, cellHeight);
        itemRectTransform.anchorMin = new Vector2(0, 1);
        itemRectTransform.anchorMax = new Vector2(0, 1);
        itemRectTransform.pivot = new Vector2(0, 1);

        listItem.Add(item);

        return item;
    }

    /// <summary>
    /// 回收Item 放到缓存池
    /// </summary>
    protected void RecycleItem(UIWrapContentItem item)
    {
        listItem.Remove(item);
        unUseItem.Enqueue(item);
        item.gameObject.SetActive(false);
        // Index -1 matches no data index, so lookups skip pooled items and no data callback runs.
        item.Index = -1; //设置为一个不存在的索引值
    }

    protected bool IsIndexExist(int dataIndex)
    {
        if (listItem == null || listItem.Count <= 0)
            return false;

        for (int i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].Index == dataIndex)
            {
                return true;
            }
        }
        return false;
    }

    protected UIWrapContentItem GetExistItem(int dataIndex)
    {
        if (listItem == null || listItem.Count <= 0)
            return null;

        for (int i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].Index == dataIndex)
            {
                return listItem[i];
            }
        }
        return null;
    }

    #endregion

    #region Content响应

    /// <summary>
    /// 获取所在的当前列
    /// </summary>
    /// <returns></returns>
    public int GetScrollLineIndexByContent()
    {
        int startIndex = GetScrollIndex(content.anchoredPosition);
        startIndex = ClampIndexByContent(startIndex);
        return startIndex;
    }

    /// <summary>
    /// 获取要吸附的所在列
    /// </summary>
    /// <returns></returns>
    public int GetScrollLineSnapIndexByContent()
    {
        int startIndex = GetScrollSnapIndex(content.anchoredPosition);
        startIndex = ClampIndexByContent(startIndex);
        return startIndex;
    }

    public int ClampIndexByContent(int startIndex)
    {
        if (arrangement == Arrangement.Horizontal)
        {
            // Content pulled past its start gives a negative index from the absolute value, so it
            // is clamped to 0.
            if (content.anchoredPosition.x > 0)
            {
                startIndex = 0;
            }
        }
        else
        {
            if (content.anchoredPosition.y < 0)
            {
                startIndex = 0;
            }
        }

        return startIndex;
    }

    protected int GetScrollLineIndexByItem(UIWrapContentItem item)
    {
        Vector2 itemAnchoredPosition = GetAnchoredPositionByIndex(item.Index);
        return GetScrollIndex(itemAnchoredPosition);
    }

    #endregion

    #region 获取Index

    protected int GetScrollIndex(Vector2 position)
    {
        if (arrangement == Arrangement.Horizontal)
        {
            // Floor picks the line whose start has scrolled past; Round in the snap version picks
            // the nearest line.
            return Mathf.FloorToInt(Mathf.Abs(position.x + contentPaddingLeft) / (cellWidth + cellWidthSpace));
        }
        else
        {
            return Mathf.FloorToInt(Mathf.Abs(position.y - contentPaddingTop) / (cellHeight + cellHeightSpace));
        }
    }

    protected int GetScrollSnapIndex(Vector2 position)
    {
        if (arrangement == Arrangement.Horizontal)
        {
            return Mathf.RoundToInt(Mathf.Abs(position.x + contentPaddingLeft) / (cellWidth + cellWidthSpace));
        }
        else
        {
            return Mathf.RoundToInt(Mathf.Abs(position.y - contentPaddingTop) / (cellHeight + cellHeightSpace));
        }
    }

    #endregion

    /// <summary>
    /// 根据index 获取锚点坐标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public virtual Vector3 GetAnchoredPositionByIndex(int index)
    {
        float x = 0;
        float y = 0;
        float z = 0;
        switch (arrangement)
        {
            case Arrangement.Horizontal:
                // Horizontal fills down a column first; e.g. index 7 with rowLimit 5 is column 1,
                // row 2. Half a spacing offsets each cell.
                x = (index / rowLimit) * (cellWidth + cellWidthSpace) + cellWidthSpace / 2 + contentPaddingLeft;
                y = -(index % rowLimit) * (cellHeight + cellHeightSpace) - cellHeightSpace / 2 - contentPaddingTop;
                break;
            case Arrangement.Vertical:
                x = (index % columnLimit) * (cellWidth + cellWidthSpace) + cellWidthSpace / 2 + contentPaddingLeft;
                y = -(index / columnLimit) * (cellHeight + cellHeightSpace) - cellHeightSpace / 2 - contentPaddingTop;
                break;
        }

        return new Vector3(x, y, z);
    }

    protected virtual GameObject AddChild(GameObject goPrefab, Transform parent)
    {
        GameObject go = GameObject.Instantiate(goPrefab) as GameObject;
        // Matching the parent layer keeps instances visible to the same camera.
        go.layer = parent.gameObject.layer;
        go.transform.SetParent(parent, false);

        EventTrigger itemEventTrigger = go.GetComponent<EventTrigger>();
        if (itemEventTrigger == null)
        {
            itemEventTrigger = go.gameObject.AddComponent<EventTrigger>();
        }
        // Items receive pointer events before the ScrollRect, so they also feed the snap state.
        itemEventTrigger.AddPointerDown(OnScrollPointerDown);
        itemEventTrigger.AddPointerUp(OnScrollPointerUp);

        if (onCreateItem != null)
            onCreateItem(go);

        return go;
    }

    protected void OnScrollValueChanged(Vector2 vt2)
    {

        switch (arrangement)
        {
            case Arrangement.Vertical:
                {
                    float value = vt2.y;
                    // Values beyond either end are bounce overshoot and skip recycling;
                    // horizontal allows up to 1.05.
                    if (value > 1 || value < 0)
                    {
                        return;
                    }
                }
                break;
            case Arrangement.Horizontal:
                {
                    float value = vt2.x;
                    if (value < 0 || value >= 1.05f)
                    {
                        return;
                    }
                }
                break;
        }

        int startIndex = GetScrollLineIndexByContent();
        // 内容没有滚动
        if (startIndex == currentScrollIndex)
            return;

        UpdateContentItem(startIndex);
    }

    public virtual void OnScrollPointerDown(BaseEventData eventData)
    {
        // 捕获滚动的点击
        isSnapping = false;
        isBeginDrag = false;
        isEndDrag = false;
        scrollRect.velocity = Vector2.zero;
    }

    public virtual void OnScrollPointerUp(BaseEventData eventData)
    {
        // Release arms the snap; it starts in Update once velocity drops.
        isBeginDrag = true;
        isEndDrag = true;
    }

    public virtual void OnScrollBeginDrag(PointerEventData eventData)
    {
        isBeginDrag = true;
        // Drag events are forwarded only while the ScrollRect is enabled, since it is disabled
        // when content fits.
        if (scrollRect != null && scrollRect.enabled)
        {
            scrollRect.OnBeginDrag(eventData);
        }
    }

    public virtual void OnScrollEndDrag(PointerEventData eventData)
    {
        isEndDrag = true;
        if (scrollRect != null && scrollRect.enabled)
        {
            scrollRect.OnEndDrag(eventData);
        }
    }

    public virtual void OnScrollDrag(PointerEventData eventData)
    {
        if (scrollRect != null && scrollRect.enabled)
        {
            scrollRect.OnDrag(eventData);
        }
    }
}
