// Stand-in for UnityEngine's runtime services (the engine is not in this repository): Time, Debug (to
// standard output), Input on a touchscreen (each finger a touch, the mouse mirrors the first finger),
// Application, PlayerPrefs kept in a file, Camera (screen = world: ScreenToWorldPoint is the identity),
// Canvas, Resources, SceneManager, and blank audio that reports what was asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
        public static float time => Engine.time;
        public static int frameCount => Engine.frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
        /// <summary>
        /// An empty body: Unity draws the line in the scene view for the given duration, here
        /// nothing is drawn or logged.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        class Finger
        {
            internal int id;
            internal Vector2 position, last;
            internal TouchPhase phase;
            internal bool pendingDown, pendingUp, moved;
        }

        static readonly List<Finger> fingers = new List<Finger>();
        static readonly List<Touch> touches = new List<Touch>();

        /// <summary>
        /// Fixed to true, where Unity reports whether the device has a touchscreen.
        /// </summary>
        public static bool touchSupported => true;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int button) => MousePhase(button) is TouchPhase p && p != TouchPhase.Ended;
        public static bool GetMouseButtonDown(int button) => MousePhase(button) == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => MousePhase(button) == TouchPhase.Ended;

        /// <summary>The finger the mouse mirrors: the one pressed while no other was down.</summary>
        static int firstFinger = -1;

        static TouchPhase? MousePhase(int button)
        {
            // Only the left button mirrors a finger; every other button reads as never pressed.
            if (button != 0) return null;
            foreach (Touch t in touches) if (t.fingerId == firstFinger) return t.phase;
            return null;
        }

        /// <summary>Host hook: a finger touches the screen at a point.</summary>
        public static void Press(int finger, Vector2 point)
        {
            fingers.RemoveAll(x => x.id == finger && x.phase == TouchPhase.Ended && !x.pendingDown);
            if (fingers.Exists(x => x.id == finger)) return;
            fingers.Add(new Finger { id = finger, position = point, last = point, pendingDown = true });
        }

        /// <summary>Host hook: a held finger moves to a point.</summary>
        public static void Move(int finger, Vector2 point)
        {
            Finger f = fingers.Find(x => x.id == finger);
            if (f == null) return;
            f.position = point;
            f.moved = true;
        }

        /// <summary>Host hook: a finger leaves the screen.</summary>
        public static void Release(int finger)
        {
            Finger f = fingers.Find(x => x.id == finger);
            if (f != null) f.pendingUp = true;
        }

        internal static void Reset() { fingers.Clear(); touches.Clear(); firstFinger = -1; mousePosition = Vector3.zero; }

        internal static void BeginFrame()
        {
            fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
            touches.Clear();
            foreach (Finger f in fingers)
            {
                if (f.pendingDown) { f.phase = TouchPhase.Began; f.pendingDown = false; }
                else if (f.pendingUp) { f.phase = TouchPhase.Ended; }
                else f.phase = f.moved ? TouchPhase.Moved : TouchPhase.Stationary;
                Vector2 delta = f.phase == TouchPhase.Began ? Vector2.zero : f.position - f.last;
                f.moved = false;
                f.last = f.position;
                touches.Add(new Touch { fingerId = f.id, position = f.position, deltaPosition = delta, phase = f.phase });
            }
            if (touches.Count > 0 && touches[0].phase == TouchPhase.Began) firstFinger = touches[0].fingerId;
            foreach (Touch t in touches) if (t.fingerId == firstFinger) mousePosition = t.position;
        }
    }

    public enum SystemLanguage { English, Korean, Japanese, Indonesian, Unknown }

    public static class Application
    {
        /// <summary>Host hook: the device's language (English unless set).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>
        /// Only prints the address; Unity opens it in the browser or the app that handles it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        /// <summary>Host hook: the file the prefs are kept in.</summary>
        public static string FilePath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        /// <summary>Host hook: forgets what was read, so the file is read again (as on a new start).</summary>
        public static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        /// <summary>
        /// Writes the whole file at once on each set, where Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }

        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.ActiveObjects())
                    if (go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here so a host can choose the size; in Unity these are read-only values from
        /// the display.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Engine.LoadResource(path) as T;
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>A blank clip: it plays nothing, it only has a name to report.</summary>
        public static AudioClip Create(string name) => new AudioClip { name = name };
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a non-looping clip; in Unity, it turns false
        /// once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("[Audio] play " + (clip ? clip.name : "nothing") + (loop ? " (loop)" : "")); }

        public void Stop() { if (isPlaying) Console.WriteLine("[Audio] stop " + (clip ? clip.name : "nothing")); isPlaying = false; }

        public void PlayOneShot(AudioClip one) { Console.WriteLine("[Audio] sound " + (one ? one.name : "nothing")); }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The scene's builder runs at the end of this frame, as the engine would.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // The mode is ignored, so Additive loads as Single would. The returned operation is
            // never given to the engine, so its isDone stays false, unlike Unity.
            Engine.RequestScene(sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
