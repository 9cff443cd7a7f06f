// Stand-in for DOTween's shortcut extension methods (ShortcutExtensions, the 4.3 and 4.6 module classes).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(target, () => target.localScale, x => target.localScale = x, endValue, duration, Lerp.V3);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.localScale.x, x => { var v = target.localScale; v.x = x; target.localScale = v; }, endValue, duration, Lerp.Float);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.localScale.y, y => { var v = target.localScale; v.y = y; target.localScale = v; }, endValue, duration, Lerp.Float);
        }

        /// <summary>
        /// snapping is ignored here and in every shortcut below that takes it; DOTween rounds the
        /// tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.position, x => target.position = x, endValue, duration, Lerp.V3, Lerp.V3Distance);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.position.x, x => { var v = target.position; v.x = x; target.position = v; }, endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.position.y, y => { var v = target.position; v.y = y; target.position = v; }, endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, Lerp.V3, Lerp.V3Distance);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.localPosition.x, x => { var v = target.localPosition; v.x = x; target.localPosition = v; }, endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.localPosition.y, y => { var v = target.localPosition; v.y = y; target.localPosition = v; }, endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        // Fast takes the shortest way to the end angles, FastBeyond360 turns the whole way, LocalAxisAdd adds them.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
            {
                Quaternion start = Quaternion.identity;
                var add = Tweener.Make(target, () => Vector3.zero, x => target.localRotation = start * Quaternion.Euler(x), endValue, duration, Lerp.V3);
                var begin = add.startup;
                add.startup = () => { start = target.localRotation; begin(); };
                return add;
            }
            var t = Tweener.Make(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, Lerp.V3);
            if (mode == RotateMode.Fast)
            {
                Vector3 from = Vector3.zero, to = endValue;
                t.startup = () => { from = target.eulerAngles; to = new Vector3(from.x + DeltaAngle(from.x, endValue.x), from.y + DeltaAngle(from.y, endValue.y), from.z + DeltaAngle(from.z, endValue.z)); };
                t.render = f => target.eulerAngles = Lerp.V3(from, to, f);
            }
            return t;
        }

        static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        // Shakes the local rotation around its start by punch, fading out, and ends back at the start.
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            // elasticity is ignored here, unlike DOTween, where it sets how far the punch swings
            // back past the start while bouncing.
            var t = Tweener.Make(target, () => target.localEulerAngles, x => target.localEulerAngles = x, Vector3.zero, duration, Lerp.V3);
            Vector3 start = Vector3.zero;
            t.startup = () => start = target.localEulerAngles;
            t.render = f => target.localEulerAngles = start + punch * ((float)Math.Sin(f * vibrato * Math.PI) * (1f - f));
            return t.SetEase(Ease.Linear);
        }

        // Moves along the straight segments from the current position through the waypoints.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathType, pathMode, resolution and gizmoColor are ignored here; DOTween curves
            // through the waypoints for PathType.CatmullRom and uses pathMode to lock axes.
            var t = Tweener.Make(target, () => target.position, x => target.position = x, Vector3.zero, duration, Lerp.V3);
            Vector3[] points = null;
            float length = 0f;
            t.startup = () =>
            {
                points = new Vector3[path.Length + 1];
                points[0] = target.position;
                Array.Copy(path, 0, points, 1, path.Length);
                length = 0f;
                for (int i = 1; i < points.Length; i++) length += (points[i] - points[i - 1]).magnitude;
            };
            t.render = f =>
            {
                float d = f * length;
                for (int i = 1; i < points.Length; i++)
                {
                    float seg = (points[i] - points[i - 1]).magnitude;
                    if (d <= seg || i == points.Length - 1)
                    {
                        target.position = seg > 0f ? Lerp.V3(points[i - 1], points[i], Math.Min(d / seg, 1f)) : points[i];
                        return;
                    }
                    d -= seg;
                }
            };
            return t;
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Tweener.Make(target, () => target.color, x => target.color = x, endValue, duration, Lerp.Col);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Tweener.Make(target, () => target.color, x => target.color = x, endValue, duration, Lerp.Col);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp.Float);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.alpha, x => target.alpha = x, endValue, duration, Lerp.Float);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.fillAmount, x => target.fillAmount = x, endValue, duration, Lerp.Float);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, Lerp.V2);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.anchoredPosition.x, x => { var v = target.anchoredPosition; v.x = x; target.anchoredPosition = v; }, endValue, duration, Lerp.Float);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.anchoredPosition.y, y => { var v = target.anchoredPosition; v.y = y; target.anchoredPosition = v; }, endValue, duration, Lerp.Float);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(target, () => target.sizeDelta, x => target.sizeDelta = x, endValue, duration, Lerp.V2);
        }
    }
}
