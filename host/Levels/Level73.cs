/*
 * Builds the LEVEL73 prefab: an inactive root holding two 3 x 3 square grids side by side and two
 * result icons above them. SolveData is wired to these by field name, and MainLogic is wired to
 * SolveData. Grid builds each grid and hands its SquareGroup the shared Pattern slots.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL73's prefab: two 3 x 3 grids of squares (L00..L22, R00..R22, named by slot x then y) with the same target
    /// pattern, shown on the left, and the two result icons above them.</summary>
    public static class Level73
    {
        /// <summary>
        /// Slots are given as (x, y), each 0 to 2; both groups get this same array as clearSlots.
        /// </summary>
        static readonly Vector2[] Pattern = { new Vector2(0f, 0f), new Vector2(1f, 1f), new Vector2(2f, 1f) };

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL73");
            root.gameObject.AddComponent<Canvas>();
            var left = Grid("L", root, -180f);
            var right = Grid("R", root, 180f);
            var resultO = Ui.Add<LEVEL73.ResultIcon>(Ui.Image("ResultO", root, -180f, 250f, 100f, 100f, Color.white, false));
            var resultX = Ui.Add<LEVEL73.ResultIcon>(Ui.Image("ResultX", root, 180f, 250f, 100f, 100f, Color.white, false));
            var solve = Ui.Add<LEVEL73.SolveData>(root, "leftGroup", left, "rightGroup", right, "result_O", resultO, "result_X", resultX);
            Ui.Add<LEVEL73.MainLogic>(root, "solveData", solve, "PatternIndex", 73);
            return root.gameObject;
        }

        static LEVEL73.SquareGroup Grid(string side, Transform root, float x)
        {
            RectTransform grid = Ui.Rect(side + "Group", root, x, -50f, 300f, 300f);
            // A slot's offset from the grid centre is (slot - 1) * 100. For example, slot (2, 1)
            // is named L21 or R21 and sits at (100, 0).
            for (int sx = 0; sx < 3; sx++)
                for (int sy = 0; sy < 3; sy++)
                    Ui.Add<LEVEL73.Square>(Ui.Image(side + sx + sy, grid, (sx - 1) * 100f, (sy - 1) * 100f, 90f, 90f, GameConfig.BlankColor_3),
                        "slot", new Vector2(sx, sy));
            return Ui.Add<LEVEL73.SquareGroup>(grid, "clearSlots", Pattern);
        }
    }
}
