using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Starts the game as the engine would: registers the two scenes and one prefab per level
    /// (Host.Levels.LevelN builds src/LEVELN's), loads the main scene, then plays the touches read
    /// from standard input, one command a line.
    /// </summary>
    public static class Program
    {
        /// <summary>`--language Korean` plays as on a device set to that language.</summary>
        public static void Main(string[] args)
        {
            int at = Array.IndexOf(args, "--language");
            if (at >= 0 && at + 1 < args.Length) Application.systemLanguage = Enum.Parse<SystemLanguage>(args[at + 1], true);
            Boot();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { Commands.Run(line); }
                catch (Exception e) when (e is FormatException || e is ArgumentException) { Console.WriteLine("? " + e.Message); }
            }
        }

        /// <summary>Registers what the engine would load and opens the main scene.</summary>
        public static void Boot()
        {
            Engine.Reset();
            Engine.RegisterScene("MainScene", MainScene.Build);
            Engine.RegisterScene("PlayScene", PlayScene.Build);
            foreach (Type type in typeof(Program).Assembly.GetTypes())
            {
                if (type.Namespace != "Host.Levels" || !type.Name.StartsWith("Level")) continue;
                MethodInfo build = type.GetMethod("Build");
                Engine.RegisterResource("LEVEL" + type.Name.Substring(5), () => (GameObject)build.Invoke(null, null));
            }
            Engine.LoadScene("MainScene");
            Engine.Step();
        }
    }

    /// <summary>
    /// The touch commands: down F P, move F P, up F, tap P, drag P P, wait SECONDS, look. A point P is
    /// X Y in screen pixels (origin at the centre) or the name of an active object, meaning its centre.
    /// </summary>
    public static class Commands
    {
        public static void Run(string line)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            int at = 1;
            switch (words[0])
            {
                case "down": { int f = int.Parse(words[at++]); Input.Press(f, Point(words, ref at)); Engine.Step(); break; }
                case "move": { int f = int.Parse(words[at++]); Input.Move(f, Point(words, ref at)); Engine.Step(); break; }
                case "up": Input.Release(int.Parse(words[1])); Engine.Step(); break;
                case "tap": Tap(Point(words, ref at)); break;
                case "drag": { Vector2 from = Point(words, ref at); Drag(from, Point(words, ref at)); break; }
                case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "look": Console.Write(Look()); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }

        public static void Tap(Vector2 p)
        {
            Input.Press(0, p); Engine.Step();
            Input.Release(0); Engine.Step();
        }

        /// <summary>Finger 0 pressed at from, moved to to in ten steps, a frame each, and lifted.</summary>
        public static void Drag(Vector2 from, Vector2 to)
        {
            Input.Press(0, from); Engine.Step();
            for (int i = 1; i <= 10; i++) { Input.Move(0, Vector2.Lerp(from, to, i / 10f)); Engine.Step(); }
            Input.Release(0); Engine.Step();
        }

        static Vector2 Point(string[] words, ref int at)
        {
            if (at >= words.Length) throw new ArgumentException("a point is missing");
            if (float.TryParse(words[at], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
            {
                float y = float.Parse(words[at + 1], CultureInfo.InvariantCulture);
                at += 2;
                return new Vector2(x, y);
            }
            return Centre(words[at++]);
        }

        /// <summary>The centre of the topmost active object of that name.</summary>
        public static Vector2 Centre(string name)
        {
            GameObject found = null;
            foreach (GameObject go in Engine.ActiveObjects()) if (go.name == name) found = go;
            if (found == null) throw new ArgumentException("no active object named " + name);
            if (found.transform is RectTransform rt) return rt.TransformPoint(rt.rect.center);
            return found.transform.position;
        }

        /// <summary>The screen's stand-in: each active object with its rect, colour and text, children indented.</summary>
        public static string Look()
        {
            var text = new StringBuilder();
            foreach (GameObject go in Engine.ActiveObjects())
            {
                int depth = 0;
                for (Transform t = go.transform.parent; t != null; t = t.parent) depth++;
                text.Append(' ', depth * 2).Append(go.name);
                if (go.transform is RectTransform rt)
                {
                    var corners = new Vector3[4];
                    rt.GetWorldCorners(corners);
                    float x0 = float.MaxValue, x1 = float.MinValue, y0 = float.MaxValue, y1 = float.MinValue;
                    foreach (Vector3 c in corners)
                    {
                        x0 = Math.Min(x0, c.x); x1 = Math.Max(x1, c.x);
                        y0 = Math.Min(y0, c.y); y1 = Math.Max(y1, c.y);
                    }
                    text.AppendFormat(CultureInfo.InvariantCulture, " [{0:0},{1:0} {2:0}x{3:0}]", (x0 + x1) / 2f, (y0 + y1) / 2f, x1 - x0, y1 - y0);
                    float angle = rt.eulerAngles.z;
                    if (angle > 0.5f && angle < 359.5f) text.AppendFormat(CultureInfo.InvariantCulture, " rot {0:0}", angle);
                }
                Graphic g = go.GetComponent<Graphic>();
                if (g != null)
                {
                    Color32 c = g.color;
                    text.AppendFormat(" #{0:X2}{1:X2}{2:X2}{3:X2}", c.r, c.g, c.b, c.a);
                }
                if (g is Image image && image.type == Image.Type.Filled) text.AppendFormat(CultureInfo.InvariantCulture, " fill {0:0.00}", image.fillAmount);
                if (g is Text label) text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
                text.Append('\n');
            }
            return text.ToString();
        }
    }
}
