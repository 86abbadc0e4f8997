/*
 * Builds the LEVEL63 prefab: two guide rects, a 600 x 600 board holding four cell buttons made by
 * Cell, and a cover carrying a LEVEL63.Blind. SolveData and MainLogic then reference these. The
 * ButtonGroup is added first, and its buttonList is set only once every cell exists.
 */
using UnityEngine;
using UnityEngine.UI;
using LEVEL63;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL63's prefab: a 2 x 2 grid of cell buttons (Cell00 bottom left ... Cell11 top right), each
    /// with an arrow mark on the side it pushes to, and the cover. Start on Cell11, then Cell00, Cell01, Cell10.
    /// </summary>
    public static class Level63
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL63");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 600f);
            RectTransform board = Ui.Rect("Board", root, 0f, 0f, 600f, 600f);
            var group = board.gameObject.AddComponent<ButtonGroup>();
            // Array order is (0,0), (1,0), (0,1), (1,1), pushing LEFT, LEFT, RIGHT and DOWN.
            var buttons = new[]
            {
                Cell(board, 0, 0, MOVEDIR.LEFT), Cell(board, 1, 0, MOVEDIR.LEFT),
                Cell(board, 0, 1, MOVEDIR.RIGHT), Cell(board, 1, 1, MOVEDIR.DOWN),
            };
            Ui.Set(group, "buttonList", buttons);
            var blind = Ui.Add<LEVEL63.Blind>(Ui.Image("Cover", root, 0f, 0f, 300f, 300f, GameConfig.ColorRed, false), "buttonGroup", group);
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "buttonGroup", group, "blind", blind);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 63);
            return root.gameObject;
        }

        static AreaButton Cell(Transform board, int x, int y, MOVEDIR dir)
        {
            // Cells are 300 apart and 290 wide, which leaves a 10 px gap; x = 1, y = 0 puts Cell10
            // at (150, -150).
            Image cell = Ui.Image("Cell" + x + y, board, x * 300f - 150f, y * 300f - 150f, 290f, 290f, GameConfig.BlankColor_2);
            // Any value other than LEFT, RIGHT or UP, not only DOWN, gets the down vector (0, -1).
            Vector2 side = dir == MOVEDIR.LEFT ? new Vector2(-1f, 0f) : dir == MOVEDIR.RIGHT ? new Vector2(1f, 0f)
                : dir == MOVEDIR.UP ? new Vector2(0f, 1f) : new Vector2(0f, -1f);
            Image arrow = Ui.Image("Arrow", cell.transform, side.x * 100f, side.y * 100f, 50f, 50f, GameConfig.ColorYellow, false);
            var button = Ui.Add<AreaButton>(cell, "slot", new Vector2(x, y), "innerMarks", new[] { arrow });
            // TargetDir is set directly after Ui.Add rather than through its name and value list.
            button.TargetDir = dir;
            return button;
        }
    }
}
