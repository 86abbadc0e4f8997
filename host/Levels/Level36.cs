/*
 * Builds LEVEL36: six arrow tiles become AreaButtons, collected in order into a ButtonGroup. The
 * blind is given that group, and SolveData gets the guides, the group and the blind before
 * MainLogic takes it with pattern index 36.
 */
using UnityEngine;
using UnityEngine.UI;
using LEVEL36;

namespace Host.Levels
{
    /// <summary>LEVEL36's prefab: a 2 x 3 grid of arrow tiles (600 x 900, its guides) and the cover they push.</summary>
    public static class Level36
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL36");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            RectTransform grid = Ui.Rect("ButtonGroup", root, 0f, 0f, 600f, 900f);
            // dirs[i] belongs to the tile at x = i / 3, y = i % 3. From y 0 to 2, the first column
            // reads RIGHT, UP, DOWN and the second reads UP, DOWN, LEFT.
            MOVEDIR[] dirs = { MOVEDIR.RIGHT, MOVEDIR.UP, MOVEDIR.DOWN, MOVEDIR.UP, MOVEDIR.DOWN, MOVEDIR.LEFT };
            var buttons = new AreaButton[dirs.Length];
            for (int i = 0; i < dirs.Length; i++)
            {
                int x = i / 3, y = i % 3;
                // x 0 and 1 map to -150 and 150, and y 0, 1 and 2 map to -300, 0 and 300. Each
                // arrow is named from its enum value, for example ArrowRIGHT.
                Image tile = Ui.Image("Tile" + x + y, grid, -150f + 300f * x, -300f + 300f * y, 290f, 290f, GameConfig.BlankColor_2);
                Image arrow = Ui.Image("Arrow" + dirs[i], tile.transform, 0f, 0f, 60f, 60f, GameConfig.ColorRed, false);
                buttons[i] = Ui.Add<AreaButton>(tile, "slot", new Vector2(x, y), "TargetDir", dirs[i], "innerMarks", new[] { arrow });
            }
            var buttonGroup = Ui.Add<ButtonGroup>(grid, "buttonList", buttons);
            var blind = Ui.Add<Blind>(Ui.Image("Blind", grid, 0f, 0f, 300f, 300f, GameConfig.BlankColor_4, false), "buttonGroup", buttonGroup);
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "buttonGroup", buttonGroup, "blind", blind);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 36);
            return root.gameObject;
        }
    }
}
