/*
 * Builds the LEVEL12 prefab: a BoxGroup rect with nine boxes laid out row by row, each with a Mark
 * image and a LEVEL12.Box. The BoxGroup component goes to SolveData, which goes to MainLogic with
 * pattern index 12.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL12's prefab: a 3 x 3 grid of grey boxes; the two odd ones carry a yellow mark instead of a white one.</summary>
    public static class Level12
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL12");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("BoxGroup", root, 0f, 0f, 600f, 600f);
            var boxes = group.gameObject.AddComponent<LEVEL12.BoxGroup>();
            for (int i = 0; i < 9; i++)
            {
                bool wrong = i == 2 || i == 6;
                // Index i gives column i % 3 and row i / 3, so i = 5 lands at x = 200, y = 0, the
                // middle row's right box.
                Image box = Ui.Image("Box" + (i + 1), group, (i % 3 - 1) * 200f, (1 - i / 3) * 200f, 180f, 180f, GameConfig.BlankColor_2);
                Ui.Image("Mark", box.transform, 0f, 0f, 60f, 60f, wrong ? GameConfig.ColorYellow : GameConfig.BlankColor_4, false);
                // The BoxGroup value is row plus column, from 0 to 4; both odd boxes, i = 2 and i
                // = 6, get 2.
                Ui.Add<LEVEL12.Box>(box, "IsWrongSlot", wrong, "BoxGroup", i / 3 + i % 3);
            }
            var solve = Ui.Add<LEVEL12.SolveData>(root, "boxGroup", boxes);
            Ui.Add<LEVEL12.MainLogic>(root, "solveData", solve, "PatternIndex", 12);
            return root.gameObject;
        }
    }
}
