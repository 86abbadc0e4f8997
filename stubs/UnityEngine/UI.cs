// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events; not in this repository): Graphic,
// Image, Text, Button, HorizontalLayoutGroup and UnityEvent. Nothing is drawn: the host's `look` lists what
// would be on screen, and the event system hits raycast-target graphics by their rectangles.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// A UnityEvent: persistent calls (a target and a method name, as a scene or prefab stores them, copied
    /// with the object by Instantiate) and listeners added at run time.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        internal class PersistentCall
        {
            internal Object target;
            internal string method;
        }

        List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>Host hook: wires a method by name, as the scene's inspector did.</summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            persistentCalls.Add(new PersistentCall { target = target, method = methodName });
        }

        protected void InvokePersistent(object arg)
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                if (call.target) Engine.CallMethod(call.target, call.method, new[] { arg });
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { (listeners ??= new List<UnityAction>()).Add(call); }
        public void RemoveListener(UnityAction call) { listeners?.Remove(call); }

        public void Invoke()
        {
            InvokePersistent(null);
            if (listeners != null) foreach (UnityAction a in listeners.ToArray()) a();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { (listeners ??= new List<UnityAction<T0>>()).Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners?.Remove(call); }

        public void Invoke(T0 arg)
        {
            InvokePersistent(arg);
            if (listeners != null) foreach (UnityAction<T0> a in listeners.ToArray()) a(arg);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>True when the point (screen = world) lies inside this graphic's rectangle.</summary>
        internal bool Contains(Vector2 point)
        {
            RectTransform rt = rectTransform;
            if (rt == null || rt.lossyScale.x == 0f || rt.lossyScale.y == 0f) return false;
            Vector3 local = rt.InverseTransformPoint(new Vector3(point.x, point.y, rt.position.z));
            Rect r = rt.rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite;
        public Type type = Type.Simple;
        public float fillAmount = 1f;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public bool interactable = true;
        public Graphic targetGraphic;

        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }

    /// <summary>Lays its active children out in a row centred on itself, each at its own width, spacing apart.</summary>
    public class HorizontalLayoutGroup : UIBehaviour
    {
        public float spacing;

        void LateUpdate()
        {
            var items = new List<RectTransform>();
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf && child is RectTransform rt) items.Add(rt);
            float total = spacing * Math.Max(0, items.Count - 1);
            foreach (RectTransform rt in items) total += rt.sizeDelta.x;
            float x = -total / 2f;
            foreach (RectTransform rt in items)
            {
                rt.anchoredPosition = new Vector2(x + rt.sizeDelta.x * rt.pivot.x, rt.anchoredPosition.y);
                x += rt.sizeDelta.x + spacing;
            }
        }
    }
}
