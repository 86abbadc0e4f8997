/*
 * Builds the LEVEL61 prefab under a Canvas root. The six circles are laid out row by row from the
 * numbers array, and each gets its line, its number badge and a LEVEL61.Circle. The group,
 * SolveData and MainLogic are then added bottom-up, so each one receives references that already
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL61's prefab: six numbered dots on a 3 x 2 grid (bottom row 1 2 3, top row 3 1 2), each
    /// with the line it draws to the next dot, and the order hint above them.
    /// </summary>
    public static class Level61
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL61");
            root.gameObject.AddComponent<Canvas>();
            GameObject order = Ui.Text("Order", root, 0f, 300f, 400f, 80f, "1 > 2 > 3 > 1", Color.white).gameObject;
            RectTransform group = Ui.Rect("CircleGroup", root, 0f, -25f, 420f, 270f);
            int[] numbers = { 1, 2, 3, 3, 1, 2 };
            for (int i = 0; i < numbers.Length; i++)
            {
                // Layout is row-major: i 0..2 is the bottom row and 3..5 the top. For i = 4, x = 1
                // and y = 1, which puts the circle at (0, 75).
                int x = i % 3, y = i / 3;
                Image circle = Ui.Image("Circle", group, -150f + 150f * x, -75f + 150f * y, 100f, 100f, GameConfig.ColorYellow, false);
                Ui.Add<CircleCollider2D>(circle, "radius", 50f);
                RectTransform line = Ui.Rect("Line", circle.transform, 0f, 0f, 10f, 10f);
                // The bar starts at the circle centre and is 150 long, the same as the column
                // spacing, so it reaches the next circle's centre.
                Ui.Image("LineBar", line, 75f, 0f, 150f, 10f, Color.white, false);
                Image number = Ui.Image("Number", circle.transform, 0f, 0f, 60f, 60f, GameConfig.BlankColor_1, false);
                Ui.Text("NumberText", number.transform, 0f, 0f, 60f, 60f, numbers[i].ToString(), Color.white);
                Ui.Add<LEVEL61.Circle>(circle, "Number", numbers[i], "slot", new Vector2(x, y), "numberShape", number, "line", line);
            }
            var circles = Ui.Add<LEVEL61.CircleGroup>(group);
            var solve = Ui.Add<LEVEL61.SolveData>(root, "circleGroup", circles, "orderGroup", order);
            Ui.Add<LEVEL61.MainLogic>(root, "solveData", solve, "PatternIndex", 61);
            return root.gameObject;
        }
    }
}
