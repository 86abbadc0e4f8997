/*
 * Builds pipe-tile boards. Build hands Board the LEVEL75 layout. Board creates the root and
 * canvas, then one tile per four-entry group with its arms and dot in a Pipe child, then the tile
 * group, SolveData and MainLogic. The component types are generic parameters, so any types with
 * these field names can be passed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL75's prefab: a 2 x 2 ring of corner pipes (Tile00..Tile11 by slot x then y, each turning its Pipe00..Pipe11),
    /// drawn solved; the level turns each to a random start.</summary>
    public static class Level75
    {
        /// <summary>
        /// Each open side meets its neighbour's: (0,0) UR meets (0,1) D and (1,0) L, which closes
        /// the ring.
        /// </summary>
        public static GameObject Build() =>
            Board<LEVEL75.Tile, LEVEL75.TileGroup, LEVEL75.SolveData, LEVEL75.MainLogic>(75, 2, 2, new object[] {
                LEVEL75.TILETYPE.CONER, 0, 0, "UR", LEVEL75.TILETYPE.CONER, 1, 0, "UL",
                LEVEL75.TILETYPE.CONER, 0, 1, "DR", LEVEL75.TILETYPE.CONER, 1, 1, "DL" });

        /// <summary>A pipe board: tiles given as type, slot x, slot y and open sides (U, R, D, L) at 0 degrees.</summary>
        public static GameObject Board<TTile, TGroup, TSolve, TLogic>(int level, int columns, int rows, object[] tiles)
            where TTile : Component where TGroup : Component where TSolve : Component where TLogic : Component
        {
            RectTransform root = Ui.Root("LEVEL" + level);
            root.gameObject.AddComponent<Canvas>();
            RectTransform board = Ui.Rect("TileGroup", root, 0f, 0f, columns * 160f, rows * 160f);
            // The loop steps four entries at a time; a trailing group of fewer than four is
            // skipped.
            for (int i = 0; i + 3 < tiles.Length; i += 4)
            {
                // The slot entries must be boxed ints and the sides a string, or these casts throw
                // InvalidCastException.
                int x = (int)tiles[i + 1], y = (int)tiles[i + 2];
                string sides = (string)tiles[i + 3];
                // Centres the grid: with 2 columns, x = 0 gives (0 - 0.5) * 160 = -80 and x = 1
                // gives 80. The 150 px tiles leave a 10 px gap.
                Image tile = Ui.Image("Tile" + x + y, board, (x - (columns - 1) / 2f) * 160f, (y - (rows - 1) / 2f) * 160f, 150f, 150f, GameConfig.BlankColor_1);
                RectTransform pipe = Ui.Rect("Pipe" + x + y, tile.transform, 0f, 0f, 150f, 150f);
                // Each arm is 75 long and offset 37.5, so it runs from the tile centre to its
                // edge.
                if (sides.Contains("U")) Ui.Image("Up", pipe, 0f, 37.5f, 24f, 75f, Color.white, false);
                if (sides.Contains("R")) Ui.Image("Right", pipe, 37.5f, 0f, 75f, 24f, Color.white, false);
                if (sides.Contains("D")) Ui.Image("Down", pipe, 0f, -37.5f, 24f, 75f, Color.white, false);
                if (sides.Contains("L")) Ui.Image("Left", pipe, -37.5f, 0f, 75f, 24f, Color.white, false);
                Image dot = Ui.Image("Dot", pipe, 0f, 0f, 40f, 40f, Color.white, false);
                Ui.Add<TTile>(tile, "TileType", tiles[i], "IsConnectUp", sides.Contains("U"), "IsConnectRight", sides.Contains("R"),
                    "IsConnectDown", sides.Contains("D"), "IsConnectLeft", sides.Contains("L"), "innerGroup", pipe, "dotImage", dot,
                    "slot", new Vector2(x, y));
            }
            TGroup group = Ui.Add<TGroup>(board);
            TSolve solve = Ui.Add<TSolve>(root, "tileGroup", group);
            Ui.Add<TLogic>(root, "solveData", solve, "PatternIndex", level);
            return root.gameObject;
        }
    }
}
