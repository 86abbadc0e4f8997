using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL11's prefab: a 2 x 2 grid of corner pipes (Tile{x}{y}, slot (x, y), y up) that close into a ring; each
    /// tile's pipe (Pipe{x}{y}) is drawn and flagged in the solved turn, and the code turns it at random at the start.</summary>
    public static class Level11
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL11");
            root.gameObject.AddComponent<Canvas>();
            RectTransform grid = Ui.Rect("TileGroup", root, 0f, 0f, 360f, 360f);
            Tile(grid, 0, 1, false, true, true, false);
            Tile(grid, 1, 1, false, false, true, true);
            Tile(grid, 0, 0, true, true, false, false);
            Tile(grid, 1, 0, true, false, false, true);
            var solve = Ui.Add<LEVEL11.SolveData>(root, "tileGroup", Ui.Add<LEVEL11.TileGroup>(grid));
            Ui.Add<LEVEL11.MainLogic>(root, "solveData", solve, "PatternIndex", 11);
            return root.gameObject;
        }

        static void Tile(RectTransform grid, int x, int y, bool up, bool right, bool down, bool left)
        {
            Image tile = Ui.Image("Tile" + x + y, grid, x * 180f - 90f, y * 180f - 90f, 170f, 170f, GameConfig.BlankColor_1);
            RectTransform pipe = Ui.Rect("Pipe" + x + y, tile.transform, 0f, 0f, 170f, 170f);
            if (up) Ui.Image("Up", pipe, 0f, 43f, 30f, 85f, GameConfig.BlankColor_4, false);
            if (right) Ui.Image("Right", pipe, 43f, 0f, 85f, 30f, GameConfig.BlankColor_4, false);
            if (down) Ui.Image("Down", pipe, 0f, -43f, 30f, 85f, GameConfig.BlankColor_4, false);
            if (left) Ui.Image("Left", pipe, -43f, 0f, 85f, 30f, GameConfig.BlankColor_4, false);
            Image dot = Ui.Image("Dot" + x + y, pipe, 0f, 0f, 40f, 40f, GameConfig.BlankColor_4, false);
            Ui.Add<LEVEL11.Tile>(tile, "TileType", TILETYPE.CORNER, "innerGroup", pipe, "dotImage", dot, "slot", new Vector2(x, y),
                "IsConnectUp", up, "IsConnectRight", right, "IsConnectDown", down, "IsConnectLeft", left);
        }
    }
}
