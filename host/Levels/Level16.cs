/*
 * Builds the lock from two wheels; Wheel makes each one and returns a Pattern holding its code and
 * number group. Then it adds the blind, and a SolveData that collects the guides, the background,
 * the blind and both patterns.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL16's prefab: a two-wheel combination lock. Each wheel (0 to 4, 100 px apart) turns by dragging
    /// up or down on WheelNTouch; the slot in the SnapPoint window at y = 0 is its number; dots above
    /// each wheel show the code. The blind is hidden until the clear.
    /// </summary>
    public static class Level16
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL16");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 800f);
            Image background = Ui.Image("LockBackground", root, 0f, 0f, 600f, 800f, GameConfig.BlankColor_0, false);
            // Wheel 1 sits at x = -120 with code 3, wheel 2 at x = 120 with code 1; this array
            // order is the patternList order.
            var patterns = new[] { Wheel(root, 1, -120f, 3), Wheel(root, 2, 120f, 1) };
            // The blind starts with zero width and inactive.
            Image cover = Ui.Image("LockBlind", root, 0f, 0f, 0f, 20f, GameConfig.ColorBlue, false);
            cover.gameObject.SetActive(false);
            var blind = cover.gameObject.AddComponent<LEVEL16.Blind>();
            var solve = Ui.Add<LEVEL16.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "background", background, "blind", blind, "patternList", patterns);
            Ui.Add<LEVEL16.MainLogic>(root, "solveData", solve, "PatternIndex", 16);
            return root.gameObject;
        }

        static LEVEL16.Pattern Wheel(Transform root, int n, float x, int code)
        {
            RectTransform frame = Ui.Rect("Wheel" + n, root, x, -200f, 140f, 500f);
            RectTransform wheel = Ui.Rect("Numbers" + n, frame, 0f, 0f, 100f, 500f);
            for (int i = 0; i < 5; i++)
                Ui.Add<LEVEL16.NumberSlot>(Ui.Text("Slot" + n + i, wheel, 0f, 200f - i * 100f, 100f, 100f, "", Color.white), "Number", i);
            // At y = 200 inside a frame placed at y = -200, the window lands at y = 0 on the root,
            // over slot 0 as built.
            RectTransform snap = Ui.Image("SnapPoint", frame, 0f, 200f, 120f, 80f, new Color(1f, 1f, 1f, 0.2f), false).rectTransform;
            Ui.Add<BoxCollider2D>(snap, "size", new Vector2(120f, 80f));
            // The touch strip is parented to the root rather than the frame, at the wheel's x and
            // drawn in Ui.Clear.
            var touch = Ui.Add<LEVEL16.TouchEvent>(Ui.Image("Wheel" + n + "Touch", root, x, 0f, 140f, 500f, Ui.Clear));
            var group = Ui.Add<LEVEL16.NumberGroup>(wheel, "touchEvent", touch, "snapPoint", snap);
            // The code is drawn as that many stars, e.g. code 3 gives ***.
            Text dots = Ui.Text("Code" + n, root, x, 330f, 140f, 60f, new string('*', code), GameConfig.ColorYellow);
            return Ui.Add<LEVEL16.Pattern>(dots, "Number", code, "numberGroup", group);
        }
    }
}
