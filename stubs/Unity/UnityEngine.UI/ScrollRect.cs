// Stand-in for Unity's ScrollRect, layout components, mesh effects and GraphicRaycaster: they hold their settings; dragging moves the content.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        bool dragging;

        protected ScrollRect() { horizontal = true; vertical = true; }

        RectTransform m_Content;

        /// <summary>The scrolled rect; Unity's scroll views always have one, so a "Content" child is made when none is set.</summary>
        public RectTransform content
        {
            get
            {
                if (m_Content == null && gameObject != null)
                {
                    GameObject go = new GameObject("Content");
                    go.transform.SetParent(transform, false);
                    m_Content = go.transform as RectTransform;
                }
                return m_Content;
            }
            set { m_Content = value; }
        }
        public bool horizontal { get; set; }
        public bool vertical { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        /// <summary>Kept as set, or as a drag measures the content (0..1 on each axis).</summary>
        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                // Setting stores the value and raises onValueChanged but moves no content, whereas
                // Unity's setter repositions the content to match.
                if (m_NormalizedPosition == value) return;
                m_NormalizedPosition = value;
                m_OnValueChanged.Invoke(value);
            }
        }
        public float horizontalNormalizedPosition { get { return m_NormalizedPosition.x; } set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); } }
        public float verticalNormalizedPosition { get { return m_NormalizedPosition.y; } set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); } }

        public void StopMovement() { velocity = Vector2.zero; }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive()) return;
            dragging = true;
        }

        /// <summary>Moves the content by the pointer's delta on the allowed axes and reports the scroll.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            // Any button drags here; Unity's ScrollRect ignores drags that are not with the left
            // button, and it follows the pointer's local position with elasticity rather than
            // adding the raw delta.
            if (!dragging || !IsActive()) return;
            Vector2 d = eventData.delta;
            if (!horizontal) d.x = 0f;
            if (!vertical) d.y = 0f;
            if (content != null) content.anchoredPosition = content.anchoredPosition + d;
            velocity = d / Mathf.Max(Time.deltaTime, 1E-04f);
            // As Unity measures the content (a child of this view, anchored at one point): 0 at its start, 1 at its end.
            Rect view = ((RectTransform)transform).rect;
            Vector2 hidden = content.rect.size - view.size, shift = -content.offsetMin - new Vector2(content.anchorMin.x * view.width, content.anchorMin.y * view.height);
            normalizedPosition = new Vector2(Measure(shift.x, hidden.x), Measure(shift.y, hidden.y));
        }

        static float Measure(float shift, float hidden) { return hidden > 0f ? shift / hidden : shift > 0f ? 1f : 0f; }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
            // Unity keeps the velocity at drag end for inertia; here motion stops at once.
            velocity = Vector2.zero;
        }

        /// <summary>
        /// Empty: the scroll wheel moves nothing, unlike Unity, which scrolls by the event's scroll
        /// delta.
        /// </summary>
        public virtual void OnScroll(PointerEventData data) { }
    }

    [Serializable]
    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        RectOffset m_Padding = new RectOffset();

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get; set; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup() { }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        protected GridLayoutGroup() { }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        protected ContentSizeFitter() { }

        /// <summary>
        /// Empty: the rect is never resized to its content as Unity's fitter does.
        /// </summary>
        public void SetLayoutHorizontal() { }
        public void SetLayoutVertical() { }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        protected GraphicRaycaster() { }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        protected Shadow() { }

        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;

        /// <summary>
        /// Adds no shadow or outline vertices; Unity's effect copies the mesh offset by
        /// effectDistance.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow
    {
        protected Outline() { }
    }
}
