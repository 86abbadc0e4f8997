/*
 * Builds the two-wheel lock level. Each call of Wheel makes a window with ten number slots, a snap
 * marker and a drag surface, and returns its Pattern with the digit it should read. Both Patterns,
 * the size guides, the background and a hidden blind go to SolveData, which is handed to MainLogic
 * with index 9.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL9's prefab: a two-wheel combination lock set to 0 9. Each wheel holds the numbers 0 to 9 (40 px apart,
    /// 0 on top, resting on its SnapPoint) and scrolls up when its touch surface (Wheel1, Wheel2) is dragged.</summary>
    public static class Level9
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL9");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 800f);
            Image background = Ui.Image("Background", root, 0f, 0f, 600f, 800f, GameConfig.BlankColor_0, false);
            // Wheel 1 at x -100 is given 0, and wheel 2 at x 100 is given 9.
            var patterns = new[] { Wheel(root, 1, -100f, 0), Wheel(root, 2, 100f, 9) };
            Image blind = Ui.Image("Blind", root, 0f, 0f, 20f, 20f, GameConfig.ColorRed, false);
            blind.gameObject.SetActive(false);
            var solve = Ui.Add<LEVEL9.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "background", background,
                "blind", Ui.Add<LEVEL9.Blind>(blind), "patternList", patterns);
            Ui.Add<LEVEL9.MainLogic>(root, "solveData", solve, "PatternIndex", 9);
            return root.gameObject;
        }

        static LEVEL9.Pattern Wheel(RectTransform root, int n, float x, int number)
        {
            RectTransform window = Ui.Rect("Window" + n, root, x, -70f, 100f, 400f);
            RectTransform numbers = Ui.Rect("Numbers" + n, window, 0f, 0f, 100f, 400f);
            for (int k = 0; k < 10; k++)
                Ui.Add<LEVEL9.NumberSlot>(Ui.Text("Number" + n + k, numbers, 0f, 180f - 40f * k, 100f, 40f, "", Color.white), "Number", k);
            // The snap marker sits at y 180, on slot 0's row, and is a little wider (110 px) than
            // the slots.
            Image snap = Ui.Image("SnapPoint", window, 0f, 180f, 110f, 40f, new Color(1f, 1f, 1f, 0.2f), false);
            Ui.Add<BoxCollider2D>(snap, "size", new Vector2(110f, 40f));
            var touch = Ui.Add<LEVEL9.TouchEvent>(Ui.Image("Wheel" + n, window, 0f, 0f, 100f, 400f, new Color(1f, 1f, 1f, 0.1f)));
            var group = Ui.Add<LEVEL9.NumberGroup>(numbers, "touchEvent", touch, "snapPoint", snap.rectTransform);
            return Ui.Add<LEVEL9.Pattern>(window, "Number", number, "numberGroup", group);
        }
    }
}
