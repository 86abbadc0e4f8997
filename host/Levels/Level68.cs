using UnityEngine;
using UnityEngine.UI;
using LEVEL68;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL68's prefab: a 2 x 2 loop of corner pipe tiles (Tile00 bottom left ... Tile11 top right),
    /// each with its pipe arms and centre dot in an inner group that a tap turns a quarter. The level
    /// mixes their angles at start; the loop closes with every inner group back at 0.
    /// </summary>
    public static class Level68
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL68");
            root.gameObject.AddComponent<Canvas>();
            RectTransform tiles = Ui.Rect("Tiles", root, 0f, 0f, 420f, 420f);
            var tileGroup = tiles.gameObject.AddComponent<TileGroup>();
            Tile(tiles, 0, 0, true, true, false, false);
            Tile(tiles, 1, 0, true, false, false, true);
            Tile(tiles, 0, 1, false, true, true, false);
            Tile(tiles, 1, 1, false, false, true, true);
            var solve = Ui.Add<SolveData>(root, "tileGroup", tileGroup);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 68);
            return root.gameObject;
        }

        static void Tile(Transform parent, int x, int y, bool up, bool right, bool down, bool left)
        {
            Image image = Ui.Image("Tile" + x + y, parent, x * 210f - 105f, y * 210f - 105f, 200f, 200f, GameConfig.BlankColor_1);
            RectTransform inner = Ui.Rect("Pipes", image.transform, 0f, 0f, 200f, 200f);
            if (up) Ui.Image("ArmUp", inner, 0f, 50f, 30f, 100f, GameConfig.ColorYellow, false);
            if (right) Ui.Image("ArmRight", inner, 50f, 0f, 100f, 30f, GameConfig.ColorYellow, false);
            if (down) Ui.Image("ArmDown", inner, 0f, -50f, 30f, 100f, GameConfig.ColorYellow, false);
            if (left) Ui.Image("ArmLeft", inner, -50f, 0f, 100f, 30f, GameConfig.ColorYellow, false);
            Image dot = Ui.Image("Dot", inner, 0f, 0f, 50f, 50f, GameConfig.ColorYellow, false);
            var tile = Ui.Add<LEVEL68.Tile>(image, "innerGroup", inner, "dotImage", dot, "slot", new Vector2(x, y));
            tile.TileType = LEVEL68.TILETYPE.CONER;
            tile.IsConnectUp = up;
            tile.IsConnectRight = right;
            tile.IsConnectDown = down;
            tile.IsConnectLeft = left;
        }
    }
}
