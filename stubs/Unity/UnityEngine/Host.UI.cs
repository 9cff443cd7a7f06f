// Stand-in for the input module of Unity's EventSystem: the host clicks, raises pointer events and types on UI objects found by path.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Host
    {
        static PointerEventData pointerData;

        /// <summary>Where the last pointer event put the pointer (screen point).</summary>
        public static Vector2 PointerPosition { get { return pointerData != null ? pointerData.position : Vector2.zero; } }

        /// <summary>A tap as a touch makes it: enter, down, up, click, exit. True when a handler took the press or
        /// the click (a Button or Toggle only while interactable and active).</summary>
        public static bool Click(string path)
        {
            GameObject go = FindPath(path);
            if (go == null || !go.activeInHierarchy) return false;
            PointerEventData data = NewPointer(go, null);
            RaiseChain<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
            bool pressed = PressTarget(go, data);
            Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            GameObject clickTarget = HandlerObject<IPointerClickHandler>(go);
            bool clicked = false;
            if (clickTarget != null && clickTarget == data.pointerPress)
            {
                foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(clickTarget))
                    if (!(h is Selectable s) || (s.IsActive() && s.IsInteractable())) clicked = true;
                Execute<IPointerClickHandler>(clickTarget, h => h.OnPointerClick(data));
            }
            RaiseChain<IPointerExitHandler>(go, h => h.OnPointerExit(data));
            return clicked || pressed;
        }

        /// <summary>One pointer event (down/up/click/enter/exit/begindrag/drag/enddrag) on the object at path, delivered
        /// as the EventSystem does: to the nearest object up the hierarchy with a handler, to all its handlers.
        /// drag moves the pointer by delta. True when some handler received it.</summary>
        public static bool Pointer(string path, string kind, Vector2 delta = default(Vector2))
        {
            GameObject go = FindPath(path);
            if (go == null || !go.activeInHierarchy) return false;
            PointerEventData data = pointerData;
            switch (kind.ToLowerInvariant())
            {
                case "enter":
                    data = NewPointer(go, data);
                    data.pointerEnter = go;
                    return RaiseChain<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
                case "exit":
                    data = NewPointer(go, data);
                    data.pointerEnter = null;
                    return RaiseChain<IPointerExitHandler>(go, h => h.OnPointerExit(data));
                case "down":
                    data = NewPointer(go, null);
                    PressTarget(go, data);
                    return HandlerObject<IPointerDownHandler>(go) != null;
                case "up":
                    data = NewPointer(go, data);
                    return Execute<IPointerUpHandler>(data.pointerPress ?? HandlerObject<IPointerUpHandler>(go), h => h.OnPointerUp(data));
                case "click":
                    data = NewPointer(go, data);
                    return Execute<IPointerClickHandler>(HandlerObject<IPointerClickHandler>(go), h => h.OnPointerClick(data));
                case "begindrag":
                    data = NewPointer(go, data);
                    data.pointerDrag = HandlerObject<IDragHandler>(go) ?? HandlerObject<IBeginDragHandler>(go);
                    data.dragging = true;
                    data.eligibleForClick = false;
                    return Execute<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
                case "drag":
                    data = NewPointer(go, data);
                    data.delta = delta;
                    data.position = data.position + delta;
                    // The dragging finger is also the mouse position that scripts read during the drag.
                    Input.MovePointer(data.position);
                    return Execute<IDragHandler>(data.pointerDrag ?? HandlerObject<IDragHandler>(go), h => h.OnDrag(data));
                case "enddrag":
                    data = NewPointer(go, data);
                    GameObject target = data.pointerDrag ?? HandlerObject<IEndDragHandler>(go);
                    data.dragging = false;
                    data.pointerDrag = null;
                    return Execute<IEndDragHandler>(target, h => h.OnEndDrag(data));
            }
            throw new ArgumentException("unknown pointer event kind: " + kind);
        }

        /// <summary>Types text into the InputField at path (or below it): it replaces the old text character by
        /// character through onValidateInput, then onEndEdit. False when there is no active, interactable field.</summary>
        public static bool Type(string path, string text)
        {
            GameObject go = FindPath(path);
            if (go == null || !go.activeInHierarchy) return false;
            InputField[] fields = go.GetComponentsInChildren<InputField>();
            InputField field = fields.Length > 0 ? fields[0] : null;
            if (field == null || !field.IsActive() || !field.IsInteractable()) return false;
            EventSystem.current.SetSelectedGameObject(field.gameObject);
            field.Type(text);
            return true;
        }

        /// <summary>The non-empty texts of the active Text and InputField components at and below root, in hierarchy order.</summary>
        public static IEnumerable<string> VisibleTexts(GameObject root)
        {
            if (root == null || !root.activeInHierarchy) yield break;
            foreach (Component c in root.GetComponentsInChildren<Component>(false))
            {
                string s = null;
                if (c is Text t && t.isActiveAndEnabled) s = t.text;
                else if (c is InputField f && f.isActiveAndEnabled) s = f.text;
                if (!string.IsNullOrEmpty(s)) yield return s;
            }
        }

        // A pointer over go (the previous one's press and drag state kept when given), at go's position.
        static PointerEventData NewPointer(GameObject go, PointerEventData previous)
        {
            PointerEventData data = new PointerEventData(EventSystem.current);
            if (previous != null)
            {
                data.pressPosition = previous.pressPosition;
                data.pointerPress = previous.pointerPress;
                data.rawPointerPress = previous.rawPointerPress;
                data.pointerDrag = previous.pointerDrag;
                data.dragging = previous.dragging;
                data.eligibleForClick = previous.eligibleForClick;
                data.position = previous.position;
            }
            else data.position = go.transform.position;
            data.pointerEnter = go;
            pointerData = data;
            return data;
        }

        // Down as the input module sends it; the press goes to the down handler, else to the click handler.
        static bool PressTarget(GameObject go, PointerEventData data)
        {
            data.pressPosition = data.position;
            data.eligibleForClick = true;
            data.delta = Vector2.zero;
            data.rawPointerPress = go;
            GameObject downTarget = HandlerObject<IPointerDownHandler>(go);
            bool pressed = false;
            if (downTarget != null)
                foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(downTarget))
                    if (!(h is Selectable)) pressed = true;
            Execute<IPointerDownHandler>(downTarget, h => h.OnPointerDown(data));
            data.pointerPress = downTarget ?? HandlerObject<IPointerClickHandler>(go);
            data.pointerDrag = HandlerObject<IDragHandler>(go);
            Execute<IInitializePotentialDragHandler>(data.pointerDrag, h => h.OnInitializePotentialDrag(data));
            return pressed;
        }

        // The live handlers on one object: components of that interface, behaviours only when active and enabled.
        static List<T> Handlers<T>(GameObject go) where T : class, IEventSystemHandler
        {
            List<T> list = new List<T>();
            if (go == null) return list;
            foreach (Component c in go.GetComponents<Component>())
                if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        // The object itself or its nearest parent that has a handler of that interface.
        static GameObject HandlerObject<T>(GameObject go) where T : class, IEventSystemHandler
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }

        static bool Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(go);
            // As in Unity, a handler that throws is logged and the others still run.
            foreach (T h in handlers)
            {
                try { call(h); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        // Enter and exit reach the object and each of its parents.
        static bool RaiseChain<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            bool any = false;
            for (Transform t = go.transform; t != null; t = t.parent) any |= Execute(t.gameObject, call);
            return any;
        }
    }
}
