using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL81's prefab: a 3 x 3 grid of numbered circles (each named Circle, as the level looks them up, inside a cell
    /// Cell00..Cell22 named by slot x then y), each with its line to the next circle, and the order 1 2 3 shown above.</summary>
    public static class Level81
    {
        static readonly int[,] Numbers = { { 1, 3, 1 }, { 2, 2, 2 }, { 3, 1, 3 } };   // [x, y]

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL81");
            root.gameObject.AddComponent<Canvas>();
            GameObject order = Ui.Text("Order", root, 0f, 400f, 400f, 80f, "1 > 2 > 3 > 1", Color.white).gameObject;
            RectTransform grid = Ui.Rect("CircleGroup", root, 0f, 0f, 540f, 540f);
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 3; y++)
                {
                    RectTransform cell = Ui.Rect("Cell" + x + y, grid, (x - 1) * 180f, (y - 1) * 180f, 120f, 120f);
                    Image circle = Ui.Image("Circle", cell, 0f, 0f, 120f, 120f, GameConfig.ColorYellow);
                    Ui.Text("Number", circle.transform, 0f, 0f, 100f, 100f, Numbers[x, y].ToString(), Ui.Dark);
                    RectTransform line = Ui.Rect("Line", circle.transform, 0f, 0f, 180f, 12f);
                    line.pivot = new Vector2(0f, 0.5f);
                    Ui.Image("Segment", line, 90f, 0f, 180f, 12f, Color.white, false);
                    line.SetAsFirstSibling();
                    Ui.Add<CircleCollider2D>(circle, "radius", 60f);
                    Ui.Add<LEVEL81.Circle>(circle, "line", line, "slot", new Vector2(x, y), "Number", Numbers[x, y]);
                }
            var group = Ui.Add<LEVEL81.CircleGroup>(grid);
            var solve = Ui.Add<LEVEL81.SolveData>(root, "circleGroup", group, "orderGroup", order);
            Ui.Add<LEVEL81.MainLogic>(root, "solveData", solve, "PatternIndex", 81);
            return root.gameObject;
        }
    }
}
