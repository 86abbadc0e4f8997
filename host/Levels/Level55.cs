using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL55's prefab: a 2 x 2 board of squares, one of them a grey static square; each of the
    /// other three carries a mark that grows with its place in the order.
    /// </summary>
    public static class Level55
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL55");
            RectTransform group = Ui.Rect("SquareGroup", root, 0f, 0f, 500f, 500f);
            Square("TopLeft", group, -125f, 125f, 2);
            Ui.Add<LEVEL55.Square>(Ui.Image("TopRight", group, 125f, 125f, 220f, 220f, GameConfig.BlankColor_2), "isStatic", true);
            Square("BottomLeft", group, -125f, -125f, 3);
            Square("BottomRight", group, 125f, -125f, 1);
            var squares = Ui.Add<LEVEL55.SquareGroup>(group);
            var solve = Ui.Add<LEVEL55.SolveData>(root, "squareGroup", squares);
            Ui.Add<LEVEL55.MainLogic>(root, "solveData", solve, "PatternIndex", 55);
            return root.gameObject;
        }

        static void Square(string name, Transform group, float x, float y, int index)
        {
            Image square = Ui.Image(name, group, x, y, 220f, 220f, GameConfig.ColorBlue);
            Image mark = Ui.Image("Mark", square.transform, 0f, 0f, 30f * index, 30f * index, GameConfig.ColorRed, false);
            Ui.Add<LEVEL55.Square>(square, "index", index, "innerMark", mark);
        }
    }
}
