using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL13's prefab: a 500 px board (its guides) and a short bar across its middle, moved by one finger and stretched by two.</summary>
    public static class Level13
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL13");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 500f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 500f);
            Ui.Image("Board", root, 0f, 0f, 500f, 500f, GameConfig.BlankColor_0, false);
            var bar = Ui.Add<LEVEL13.Blind>(Ui.Image("Bar", root, 0f, 0f, 100f, 60f, GameConfig.ColorRed, false));
            var solve = Ui.Add<LEVEL13.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "blind", bar);
            Ui.Add<LEVEL13.MainLogic>(root, "solveData", solve, "PatternIndex", 13);
            return root.gameObject;
        }
    }
}
