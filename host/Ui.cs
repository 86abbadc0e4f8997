using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds placeholder objects the way a scene or prefab holds them: a RectTransform at a position
    /// and size in its parent (origin at the parent's centre), plain coloured images, texts, and buttons
    /// and event triggers wired to methods by name.
    /// </summary>
    public static class Ui
    {
        public static readonly Color Dark = new Color(0.1f, 0.1f, 0.1f, 1f);
        public static readonly Color Clear = new Color(0f, 0f, 0f, 0f);

        public static RectTransform Rect(string name, Transform parent, float x = 0f, float y = 0f, float w = 100f, float h = 100f)
        {
            var go = new GameObject(name, typeof(RectTransform));
            var rect = (RectTransform)go.transform;
            if (parent != null) rect.SetParent(parent, false);
            rect.anchoredPosition = new Vector2(x, y);
            rect.sizeDelta = new Vector2(w, h);
            return rect;
        }

        /// <summary>An inactive root, so nothing wakes before its fields are set; activate it when done.</summary>
        public static RectTransform Root(string name, float w = 720f, float h = 1280f)
        {
            RectTransform rect = Rect(name, null, 0f, 0f, w, h);
            rect.gameObject.SetActive(false);
            return rect;
        }

        public static Image Image(string name, Transform parent, float x, float y, float w, float h, Color color, bool raycast = true)
        {
            Image image = Rect(name, parent, x, y, w, h).gameObject.AddComponent<Image>();
            image.color = color;
            image.raycastTarget = raycast;
            return image;
        }

        public static Text Text(string name, Transform parent, float x, float y, float w, float h, string text, Color color)
        {
            Text label = Rect(name, parent, x, y, w, h).gameObject.AddComponent<Text>();
            label.text = text;
            label.color = color;
            label.raycastTarget = false;
            return label;
        }

        /// <summary>A button whose click calls the methods given as target, name, target, name...</summary>
        public static Button Button(string name, Transform parent, float x, float y, float w, float h, params object[] calls)
        {
            Image image = Image(name, parent, x, y, w, h, Color.white);
            var button = image.gameObject.AddComponent<Button>();
            button.targetGraphic = image;
            for (int i = 0; i + 1 < calls.Length; i += 2)
                button.onClick.AddPersistentListener((Object)calls[i], (string)calls[i + 1]);
            return button;
        }

        /// <summary>An EventTrigger entry, as the scene wired one.</summary>
        public static EventTrigger On(Component where, EventTriggerType type, Object target, string method)
        {
            EventTrigger trigger = where.GetComponent<EventTrigger>() ?? where.gameObject.AddComponent<EventTrigger>();
            trigger.Add(type, target, method);
            return trigger;
        }

        public static T Add<T>(Component where, params object[] fields) where T : Component => Add<T>(where.gameObject, fields);

        /// <summary>Adds a component and sets its serialized fields, given as name, value, name, value...</summary>
        public static T Add<T>(GameObject where, params object[] fields) where T : Component
        {
            T component = where.AddComponent<T>();
            Set(component, fields);
            return component;
        }

        public static void Set(object target, params object[] fields)
        {
            for (int i = 0; i + 1 < fields.Length; i += 2) Engine.SetField(target, (string)fields[i], fields[i + 1]);
        }

        public static Camera Camera(Transform parent = null)
        {
            var go = new GameObject("Main Camera");
            go.tag = "MainCamera";
            if (parent != null) go.transform.SetParent(parent, false);
            return go.AddComponent<Camera>();
        }
    }
}
