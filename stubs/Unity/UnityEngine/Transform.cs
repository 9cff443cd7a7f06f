// Stand-in for Unity's Transform and RectTransform: hierarchy plus positions, rotations and sizes kept as plain values.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 localScaleValue = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }

        public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }

        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : Mul(parentValue.rotation, localRotationValue); }
            set { localRotationValue = parentValue == null ? value : Mul(Inverse(parentValue.rotation), value); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return parentValue == null ? localScaleValue : Scale(parentValue.lossyScale, localScaleValue); }
        }

        public Transform parent { get { return parentValue; } set { SetParent(value); } }

        public Transform root { get { var t = this; while (t.parentValue != null) t = t.parentValue; return t; } }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// Past the last child of a placeholder, blank children are added until the index exists;
        /// Unity throws for an out-of-range index, as this stub also does on objects that are not
        /// placeholders.
        /// </summary>
        public Transform GetChild(int index)
        {
            while (gameObject.placeholder && index >= children.Count) AddPart("GameObject");
            return children[index];
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentValue) return;
            for (var a = p; a != null; a = a.parentValue) if (a == this) return;
            bool wasLive = gameObject.IsLive;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            else Host.roots.Remove(gameObject);
            parentValue = p;
            if (p != null) p.children.Add(this);
            else Host.roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScaleValue = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Host.ActivityChanged(gameObject, wasLive);
        }

        // Child by name, or by path "a/b/c" below this transform; below a placeholder the missing parts are made blank.
        public Transform Find(string n) { return Find(n, true); }

        /// <summary>
        /// Unity never creates objects in Find and gives null for a missing part; this stub does
        /// the same only for a transform that is not a placeholder or when create is false.
        /// </summary>
        internal Transform Find(string n, bool create)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform found = null;
                foreach (var c in t.children)
                    if (c.gameObject.name == part) { found = c; break; }
                if (found == null && create && t.gameObject.placeholder) found = t.AddPart(part);
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Transform FindChild(string n) { return Find(n); }

        // A blank, active child standing for a part of a placeholder's unwritten prefab or scene.
        // A part of a placeholder's unwritten structure; under a Canvas it is a blank UI element, with the image,
        // text and button a screen's script may look for on it.
        Transform AddPart(string n)
        {
            var part = AddBlank(n);
            for (var t = this; t != null; t = t.parentValue)
                if (t.gameObject.Existing(typeof(Canvas)) != null)
                {
                    part.gameObject.AddComponent(typeof(UI.Image));
                    part.gameObject.AddComponent(typeof(UI.Text));
                    part.gameObject.AddComponent(typeof(UI.Button));
                    break;
                }
            return part;
        }

        internal Transform AddBlank(string n)
        {
            var go = new GameObject(n, false) { isTemplate = false, placeholder = true };
            go.transform.parentValue = this;
            children.Add(go.transform);
            return go.transform;
        }

        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentValue) if (t == p) return true; return false; }

        public int GetSiblingIndex() { return parentValue == null ? Host.roots.IndexOf(gameObject) : parentValue.children.IndexOf(this); }

        /// <summary>
        /// On a root object this stub leaves the order unchanged, whereas Unity reorders the
        /// scene's root objects.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            var list = parentValue.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = localPositionValue + Rotate(localRotationValue, Scale(localScaleValue, p));
            return parentValue == null ? q : parentValue.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = parentValue == null ? p : parentValue.InverseTransformPoint(p);
            var r = Rotate(Inverse(localRotationValue), q - localPositionValue);
            return new Vector3(Div(r.x, localScaleValue.x), Div(r.y, localScaleValue.y), Div(r.z, localScaleValue.z));
        }

        public Vector3 TransformDirection(Vector3 d) { return Rotate(rotation, d); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? Rotate(rotation, translation) : translation);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotationValue = Mul(localRotationValue, q);
            else rotation = Mul(q, rotation);
        }

        // Quaternion arithmetic on the plain x, y, z, w fields.
        internal static Quaternion Mul(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n <= 0f) return new Quaternion(0f, 0f, 0f, 1f);
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        internal static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            if (q.x == 0f && q.y == 0f && q.z == 0f) return v;
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + (q.y * tz - q.z * ty), v.y + q.w * ty + (q.z * tx - q.x * tz), v.z + q.w * tz + (q.x * ty - q.y * tx));
        }

        static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 sizeDeltaValue = new Vector2(100f, 100f);
        internal Vector2 pivotValue = new Vector2(0.5f, 0.5f);

        // The anchored position is kept as the local position's x and y (anchors at the parent's pivot).
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPositionValue.x, localPositionValue.y); }
            set { localPositionValue = new Vector3(value.x, value.y, localPositionValue.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPositionValue; } set { localPositionValue = value; } }

        public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }

        public Vector2 pivot { get { return pivotValue; } set { pivotValue = value; } }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The size here is sizeDelta alone; Unity adds the parent's size scaled by anchorMax minus
        /// anchorMin, so stretched anchors give a different rect there.
        /// </summary>
        public Rect rect { get { return new Rect(-pivotValue.x * sizeDeltaValue.x, -pivotValue.y * sizeDeltaValue.y, sizeDeltaValue.x, sizeDeltaValue.y); } }

        public Vector2 offsetMin
        {
            get { var a = anchoredPosition; return new Vector2(a.x - sizeDeltaValue.x * pivotValue.x, a.y - sizeDeltaValue.y * pivotValue.y); }
            set { var max = offsetMax; SetOffsets(value, max); }
        }

        public Vector2 offsetMax
        {
            get { var a = anchoredPosition; return new Vector2(a.x + sizeDeltaValue.x * (1f - pivotValue.x), a.y + sizeDeltaValue.y * (1f - pivotValue.y)); }
            set { var min = offsetMin; SetOffsets(min, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDeltaValue = new Vector2(max.x - min.x, max.y - min.y);
            anchoredPosition = new Vector2(min.x + sizeDeltaValue.x * pivotValue.x, min.y + sizeDeltaValue.y * pivotValue.y);
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.y + r.height, 0f);
            fourCornersArray[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            fourCornersArray[3] = new Vector3(r.x + r.width, r.y, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
    }

    public enum Space { World, Self }
}
