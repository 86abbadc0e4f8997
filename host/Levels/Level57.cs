/*
 * Builds the LEVEL57 prefab. Four 100 px GridCells with colliders sit at offsets of ±55 inside a
 * 220 px group, which leaves 10 px gaps, and a GridGroup and SolveData follow on the root. The two
 * pieces come after SolveData because they are parented to its transform. MainLogic is added last
 * with pattern index 57.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL57's prefab: a 2 x 2 grid of cells and two pieces below it, an L of three squares and a
    /// single square, which fill the grid together.
    /// </summary>
    public static class Level57
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL57");
            RectTransform grid = Ui.Rect("GridGroup", root, 0f, 200f, 220f, 220f);
            foreach (Vector2 p in new[] { new Vector2(-55f, 55f), new Vector2(55f, 55f), new Vector2(-55f, -55f), new Vector2(55f, -55f) })
            {
                Image cell = Ui.Image("GridCell", grid, p.x, p.y, 100f, 100f, GameConfig.BlankColor_1, false);
                Ui.Add<BoxCollider2D>(cell, "size", new Vector2(100f, 100f));
                Ui.Add<LEVEL57.GridCell>(cell);
            }
            var gridGroup = Ui.Add<LEVEL57.GridGroup>(grid);
            var solve = Ui.Add<LEVEL57.SolveData>(root, "gridGroup", gridGroup);
            // The L takes the grid's top-left, bottom-left and bottom-right offsets. The single
            // square at the centre of its own rect covers the remaining top-right cell.
            Piece("LPiece", solve.transform, -150f, -250f, new Vector2(-55f, 55f), new Vector2(-55f, -55f), new Vector2(55f, -55f));
            Piece("Single", solve.transform, 180f, -250f, Vector2.zero);
            Ui.Add<LEVEL57.MainLogic>(root, "solveData", solve, "PatternIndex", 57);
            return root.gameObject;
        }

        /// <summary>
        /// Each offset becomes one red BlockCell inside a 220 px rect spaced like the grid, so the
        /// pieces line up cell for cell.
        /// </summary>
        static void Piece(string name, Transform parent, float x, float y, params Vector2[] cells)
        {
            RectTransform piece = Ui.Rect(name, parent, x, y, 220f, 220f);
            foreach (Vector2 c in cells)
                Ui.Add<LEVEL57.BlockCell>(Ui.Image("BlockCell", piece, c.x, c.y, 100f, 100f, GameConfig.ColorRed));
            Ui.Add<LEVEL57.BlockGroup>(piece);
        }
    }
}
