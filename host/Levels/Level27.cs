/*
 * Builds the LEVEL27 prefab without adding a Canvas: eight yellow NumberButtons in a SolveData
 * rect, each showing its number and carrying it in its number field. SolveData and MainLogic
 * follow, with pattern index 27.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL27's prefab: eight number buttons, 1 to 4 on the upper row and 5 to 8 below.</summary>
    public static class Level27
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL27");
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 50f, 640f, 360f);
            for (int n = 1; n <= 8; n++)
            {
                // For n = 6, the column is (6 - 1) % 4 = 1, so x = -80, and the row gives y =
                // -100.
                Image button = Ui.Image("Button" + n, solveRect, -240f + 160f * ((n - 1) % 4), n <= 4 ? 100f : -100f, 140f, 140f, GameConfig.ColorYellow);
                Ui.Text("Number", button.transform, 0f, 0f, 140f, 140f, n.ToString(), Color.black);
                Ui.Add<LEVEL27.NumberButton>(button, "number", n);
            }
            var solve = Ui.Add<LEVEL27.SolveData>(solveRect);
            Ui.Add<LEVEL27.MainLogic>(root, "solveData", solve, "PatternIndex", 27);
            return root.gameObject;
        }
    }
}
