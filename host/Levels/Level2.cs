using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL2's prefab: a 400 x 400 board (its guides) and two panels placed at their targets (y 0); the code moves them to their starts.</summary>
    public static class Level2
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL2");
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 400f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 400f);
            Ui.Image("Board", root, 0f, 0f, 400f, 400f, GameConfig.BlankColor_0, false);
            var left = Ui.Add<LEVEL2.Panel>(Ui.Image("LeftPanel", root, -100f, 0f, 200f, 260f, GameConfig.ColorRed));
            var right = Ui.Add<LEVEL2.Panel>(Ui.Image("RightPanel", root, 100f, 0f, 200f, 260f, GameConfig.ColorBlue));
            var solve = Ui.Add<LEVEL2.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "leftPanel", left, "rightPanel", right);
            Ui.Add<LEVEL2.MainLogic>(root, "solveData", solve, "PatternIndex", 2);
            return root.gameObject;
        }
    }
}
