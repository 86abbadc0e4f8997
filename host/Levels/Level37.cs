/*
 * Builds LEVEL37: a 600 x 900 circle area with a blind, two vertical lines at x ±220 and a circle
 * on each line. All of these are passed with the guides into SolveData, which MainLogic takes with
 * pattern index 37.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL37's prefab: a 600 x 900 area (its guides) with two circles on vertical lines and the cover they raise.</summary>
    public static class Level37
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL37");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            RectTransform area = Ui.Rect("CircleArea", root, 0f, 0f, 600f, 900f);
            // The blind is the area's first child, so the lines and circles added after it are
            // drawn over it.
            var blind = Ui.Add<LEVEL37.Blind>(Ui.Image("Blind", area, 0f, 0f, 300f, 400f, GameConfig.BlankColor_4, false));
            Image leftLine = Ui.Image("LeftLine", area, -220f, 0f, 8f, 900f, GameConfig.BlankColor_2, false);
            Image rightLine = Ui.Image("RightLine", area, 220f, 0f, 8f, 900f, GameConfig.BlankColor_2, false);
            // Each circle shares its line's x of -220 or 220 and starts at the vertical centre.
            // SolveData receives the lines' RectTransforms alongside the circles.
            var left = Ui.Add<LEVEL37.Circle>(Ui.Image("LeftCircle", area, -220f, 0f, 100f, 100f, GameConfig.ColorRed));
            var right = Ui.Add<LEVEL37.Circle>(Ui.Image("RightCircle", area, 220f, 0f, 100f, 100f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL37.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "leftCircle", left, "rightCircle", right,
                "blind", blind, "leftLine", leftLine.rectTransform, "rightLine", rightLine.rectTransform);
            Ui.Add<LEVEL37.MainLogic>(root, "solveData", solve, "PatternIndex", 37);
            return root.gameObject;
        }
    }
}
