// Stand-in for Unity's event system (UnityEngine.EventSystems; not in this repository): each finger is a
// pointer. It finds the topmost active raycast-target graphic or enabled 2D collider under the finger (in
// drawing order: later siblings on top) and sends pointer down/up/click, drag and enter/exit to the nearest
// handler up the parents, as Unity's touch input module does. EventTrigger wires events to methods.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public bool used { get; private set; }
        public void Use() { used = true; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector3 worldPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public bool dragging { get; set; }
        public bool useDragThreshold { get; set; } = true;
        public bool eligibleForClick { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }

        public bool IsPointerMoving() => delta.sqrMagnitude > 0f;
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, BeginDrag, EndDrag }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        /// <summary>Host hook: wires an event to a method by name, as the scene did.</summary>
        public void Add(EventTriggerType type, Object target, string method)
        {
            var entry = new Entry { eventID = type };
            entry.callback.AddPersistentListener(target, method);
            triggers.Add(entry);
        }

        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == id && e.callback != null) e.callback.Invoke(data);
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
        public virtual void OnDrop(PointerEventData eventData) { Execute(EventTriggerType.Drop, eventData); }
    }

    public class EventSystem : UIBehaviour
    {
        public int pixelDragThreshold = 10;

        public static EventSystem current { get; set; }

        static readonly Dictionary<int, PointerEventData> pointers = new Dictionary<int, PointerEventData>();

        /// <summary>The topmost object under a point that takes pointer events: a raycast-target graphic or a 2D collider.</summary>
        public static GameObject RaycastTop(Vector2 point)
        {
            GameObject top = null;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is Graphic g && g.enabled && g.raycastTarget && g.Contains(point)) { top = go; break; }
                    if (c is Collider2D col && col.enabled && col.OverlapPoint(point)) { top = go; break; }
                }
            }
            return top;
        }

        internal static void Process()
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                bool pressed = touch.phase == TouchPhase.Began;
                bool released = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                if (!pointers.TryGetValue(touch.fingerId, out PointerEventData data) || pressed)
                    pointers[touch.fingerId] = data = new PointerEventData { pointerId = touch.fingerId, position = touch.position };
                data.delta = pressed ? Vector2.zero : touch.position - data.position;
                data.position = touch.position;
                GameObject over = RaycastTop(touch.position);
                data.pointerCurrentRaycast = new RaycastResult { gameObject = over, worldPosition = touch.position };

                if (pressed) Press(data, over);
                if (!released)
                {
                    HandleEnterExit(data, over);
                    Drag(data);
                }
                else
                {
                    Release(data, over);
                    pointers.Remove(touch.fingerId);
                }
            }
        }

        static void Press(PointerEventData data, GameObject over)
        {
            data.eligibleForClick = true;
            data.delta = Vector2.zero;
            data.dragging = false;
            data.useDragThreshold = true;
            data.pressPosition = data.position;
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            HandleEnterExit(data, over);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(over, data, (h, d) => h.OnPointerDown(d));
            if (pressed == null) pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            data.pointerPress = pressed;
            data.rawPointerPress = over;
            data.clickCount = 1;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
        }

        static void Drag(PointerEventData data)
        {
            if (!data.IsPointerMoving() || data.pointerDrag == null) return;
            int threshold = current != null ? current.pixelDragThreshold : 10;
            if (!data.dragging && (!data.useDragThreshold || (data.pressPosition - data.position).sqrMagnitude >= threshold * threshold))
            {
                ExecuteEvents.Execute<IBeginDragHandler>(data.pointerDrag, data, (h, d) => h.OnBeginDrag(d));
                data.dragging = true;
            }
            if (data.dragging)
            {
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute<IPointerUpHandler>(data.pointerPress, data, (h, d) => h.OnPointerUp(d));
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                    data.rawPointerPress = null;
                }
                ExecuteEvents.Execute<IDragHandler>(data.pointerDrag, data, (h, d) => h.OnDrag(d));
            }
        }

        static void Release(PointerEventData data, GameObject over)
        {
            ExecuteEvents.Execute<IPointerUpHandler>(data.pointerPress, data, (h, d) => h.OnPointerUp(d));
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                ExecuteEvents.Execute<IPointerClickHandler>(data.pointerPress, data, (h, d) => h.OnPointerClick(d));
            else if (data.pointerDrag != null && data.dragging)
                ExecuteEvents.ExecuteHierarchy<IDropHandler>(over, data, (h, d) => h.OnDrop(d));
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (data.pointerDrag != null && data.dragging)
                ExecuteEvents.Execute<IEndDragHandler>(data.pointerDrag, data, (h, d) => h.OnEndDrag(d));
            data.dragging = false;
            data.pointerDrag = null;
            HandleEnterExit(data, null);
        }

        static void HandleEnterExit(PointerEventData data, GameObject over)
        {
            if (data.pointerEnter == over) return;
            var entered = new List<GameObject>();
            for (Transform t = over != null ? over.transform : null; t != null; t = t.parent) entered.Add(t.gameObject);
            for (Transform t = data.pointerEnter != null ? data.pointerEnter.transform : null; t != null; t = t.parent)
            {
                if (entered.Contains(t.gameObject)) break;
                ExecuteEvents.Execute<IPointerExitHandler>(t.gameObject, data, (h, d) => h.OnPointerExit(d));
            }
            GameObject old = data.pointerEnter;
            data.pointerEnter = over;
            for (Transform t = over != null ? over.transform : null; t != null; t = t.parent)
            {
                if (old != null && old.transform.IsChildOfOrSelf(t)) break;
                ExecuteEvents.Execute<IPointerEnterHandler>(t.gameObject, data, (h, d) => h.OnPointerEnter(d));
            }
        }

        internal static void ResetPointers() { pointers.Clear(); }
    }

    static class TransformExtensions
    {
        internal static bool IsChildOfOrSelf(this Transform t, Transform other)
        {
            for (Transform p = t; p != null; p = p.parent) if (p == other) return true;
            return false;
        }
    }

    public static class ExecuteEvents
    {
        public static bool Execute<T>(GameObject target, BaseEventData data, Action<T, PointerEventData> handler) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool handled = false;
            foreach (Component c in target.components.ToArray())
            {
                if (!(c is T h) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                try { handler(h, (PointerEventData)data); }
                catch (Exception e) { Debug.LogException(e); }
                handled = true;
            }
            return handled;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData data, Action<T, PointerEventData> handler) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, data, handler)) return t.gameObject;
            return null;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }
    }
}
