/*
 * Builds the grid, dots the cells listed in path, then adds the marker, and hands the same path to
 * GridGroup as its clear slots, so the dots and the GridGroup component read one array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL15's prefab: a 3 x 3 grid of cells CellXY (y up), the root at Cell00; a white dot marks each
    /// cell of the path to trace; the marker shows the path's end.
    /// </summary>
    public static class Level15
    {
        /// <summary>
        /// Ordered route from the root cell; each entry differs from the one before by one step on
        /// one axis, e.g. (2, 0) to (2, 1), ending at (1, 2).
        /// </summary>
        static readonly Vector2[] path = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 2) };

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL15");
            root.gameObject.AddComponent<Canvas>();
            RectTransform grid = Ui.Rect("GridGroup", root, 0f, 0f, 480f, 480f);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 3; x++)
                {
                    var slot = new Vector2(x, y);
                    // (x - 1) * 160 centres the grid: x = 0 gives -160, x = 2 gives 160, leaving
                    // 10 px between the 150 px cells.
                    Image cell = Ui.Image("Cell" + x + y, grid, (x - 1) * 160f, (y - 1) * 160f, 150f, 150f, GameConfig.BlankColor_2);
                    if (System.Array.IndexOf(path, slot) >= 0) Ui.Image("Dot", cell.transform, 0f, 0f, 30f, 30f, Color.white, false);
                    // Only Cell00 is flagged as root, matching the first entry of path.
                    Ui.Add<LEVEL15.GridBase>(cell, "slot", slot, "IsRootGrid", x == 0 && y == 0);
                }
            Image marker = Ui.Image("Marker", root, 0f, 0f, 150f, 150f, GameConfig.ColorYellow, false);
            Image inner = Ui.Image("MarkerInner", marker.transform, 0f, 0f, 60f, 60f, GameConfig.ColorRed, false);
            var place = Ui.Add<LEVEL15.PlaceGrid>(marker, "inner", inner);
            var group = Ui.Add<LEVEL15.GridGroup>(grid, "placeGrid", place, "clearSlots", path);
            var solve = Ui.Add<LEVEL15.SolveData>(root, "gridGroup", group);
            Ui.Add<LEVEL15.MainLogic>(root, "solveData", solve, "PatternIndex", 15);
            return root.gameObject;
        }
    }
}
