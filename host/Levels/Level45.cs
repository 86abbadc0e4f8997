/*
 * Builds LEVEL45: nine yellow circles, each holding a number shape with text and a Circle carrying
 * its slot and number, go under a CircleGroup. SolveData gets that group and the order legend,
 * then MainLogic takes it with pattern index 45.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL45's prefab: a 3 x 3 grid of yellow numbered circles (slot = grid cell, y up) and the order legend 1 2 3 below it.</summary>
    public static class Level45
    {
        /// <summary>
        /// The table is indexed [y, x], with row y = 0 as the bottom row, so slot (1, 0) holds 3
        /// and slot (0, 2) holds 1.
        /// </summary>
        static readonly int[,] numbers = { { 1, 3, 2 }, { 2, 3, 1 }, { 1, 2, 3 } };

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL45");
            RectTransform group = Ui.Rect("CircleGroup", root, 0f, 50f, 600f, 600f);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 3; x++)
                {
                    Image circle = Ui.Image("Circle" + x + y, group, (x - 1) * 200f, (y - 1) * 200f, 160f, 160f, GameConfig.ColorYellow);
                    Image shape = Ui.Image("NumberShape", circle.transform, 0f, 0f, 80f, 80f, GameConfig.BlankColor, false);
                    Ui.Text("Number", shape.transform, 0f, 0f, 80f, 80f, numbers[y, x].ToString(), Color.white);
                    Ui.Add<LEVEL45.Circle>(circle, "numberShape", shape, "slot", new Vector2(x, y), "Number", numbers[y, x]);
                }
            RectTransform order = Ui.Rect("OrderGroup", root, 0f, -350f, 300f, 80f);
            // Legend entries 1, 2 and 3 sit at x -100, 0 and 100.
            for (int i = 0; i < 3; i++) Ui.Text("Order" + (i + 1), order, (i - 1) * 100f, 0f, 80f, 80f, (i + 1).ToString(), Color.white);
            var solve = Ui.Add<LEVEL45.SolveData>(root, "circleGroup", Ui.Add<LEVEL45.CircleGroup>(group), "orderGroup", order.gameObject);
            Ui.Add<LEVEL45.MainLogic>(root, "solveData", solve, "PatternIndex", 45);
            return root.gameObject;
        }
    }
}
