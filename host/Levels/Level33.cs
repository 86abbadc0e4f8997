/*
 * Builds LEVEL33: four boxes carrying BoxIndex values 3, 1, 4 and 2 go under a BoxGroup, which
 * SolveData receives and then MainLogic with pattern index 33.
 */
using UnityEngine;

namespace Host.Levels
{
    /// <summary>LEVEL33's prefab: four boxes in a 2 x 2 grid, each showing its index as that many marks.</summary>
    public static class Level33
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL33");
            RectTransform group = Ui.Rect("BoxGroup", root, 0f, 0f, 500f, 500f);
            int[] indices = { 3, 1, 4, 2 };
            for (int i = 0; i < indices.Length; i++)
            {
                int n = indices[i];
                // i % 2 picks the column and i < 2 the row, so Box3 is top left, Box1 top right,
                // Box4 bottom left and Box2 bottom right.
                var box = Ui.Image("Box" + n, group, i % 2 == 0 ? -130f : 130f, i < 2 ? 130f : -130f, 220f, 220f, GameConfig.BlankColor_2);
                for (int m = 0; m < n; m++)
                    Ui.Image("Mark", box.transform, -60f + 40f * m, 0f, 24f, 24f, GameConfig.ColorRed, false);
                Ui.Add<LEVEL33.Box>(box, "BoxIndex", n);
            }
            var boxGroup = Ui.Add<LEVEL33.BoxGroup>(group);
            var solve = Ui.Add<LEVEL33.SolveData>(root, "boxGroup", boxGroup);
            Ui.Add<LEVEL33.MainLogic>(root, "solveData", solve, "PatternIndex", 33);
            return root.gameObject;
        }
    }
}
