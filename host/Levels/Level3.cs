/*
 * Builds LEVEL3's object tree: nine Box components on a grid group, a BoxGroup given the five
 * clear slots, a SolveData pointing at that group, and a MainLogic holding the SolveData with
 * pattern index 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL3's prefab: a 3 x 3 grid of boxes (Box{x}{y}, slot (x, y), y up); the clear slots form an X.</summary>
    public static class Level3
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL3");
            root.gameObject.AddComponent<Canvas>();
            RectTransform grid = Ui.Rect("BoxGroup", root, 0f, 0f, 600f, 600f);
            // (x - 1) * 200 maps each index 0, 1, 2 to offsets -200, 0, 200, so the box at x 2, y
            // 1 is named Box21 and placed at (200, 0).
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 3; x++)
                    Ui.Add<LEVEL3.Box>(Ui.Image("Box" + x + y, grid, (x - 1) * 200f, (y - 1) * 200f, 180f, 180f, GameConfig.BlankColor_2), "slot", new Vector2(x, y));
            var clearSlots = new[] { new Vector2(0, 0), new Vector2(2, 0), new Vector2(1, 1), new Vector2(0, 2), new Vector2(2, 2) };
            var boxGroup = Ui.Add<LEVEL3.BoxGroup>(grid, "clearSlots", clearSlots);
            var solve = Ui.Add<LEVEL3.SolveData>(root, "boxGroup", boxGroup);
            Ui.Add<LEVEL3.MainLogic>(root, "solveData", solve, "PatternIndex", 3);
            return root.gameObject;
        }
    }
}
