/*
 * Builds the LEVEL26 prefab: guide rects sized to the 720 x 1280 screen, a SolveData rect, and a
 * CircleGroup of twelve circles placed row by row from the numbers table. Each circle gets a
 * CircleCollider2D of radius 60, an empty Number text and a Line rect pivoted at its left end.
 * That pivot makes its 160 px Segment reach right from the circle's centre by exactly one grid
 * step. The guides and CircleGroup go to SolveData, and MainLogic gets SolveData with pattern
 * index 26.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL26's prefab: a 4 x 3 grid of numbered circles (each named Circle, with a collider and a
    /// hidden line) that one path 1, 2, 3, 1, ... through neighbours covers.
    /// </summary>
    public static class Level26
    {
        /// <summary>
        /// The table is indexed [row, column]: three rows of four, read top row first.
        /// </summary>
        static readonly int[,] numbers = { { 2, 1, 2, 3 }, { 3, 1, 3, 1 }, { 1, 2, 2, 3 } };

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL26");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1000f);
            RectTransform group = Ui.Rect("CircleGroup", solveRect, 0f, 90f, 640f, 480f);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++)
                {
                    // x steps 160 from -240 and y steps 160 down from 160, so slot (3, 2) sits at
                    // (240, -160) and takes numbers[2, 3] = 3.
                    Image circle = Ui.Image("Circle", group, -240f + 160f * x, 160f - 160f * y, 120f, 120f, GameConfig.ColorYellow, false);
                    circle.gameObject.AddComponent<CircleCollider2D>().radius = 60f;
                    RectTransform line = Ui.Rect("Line", circle.transform, 0f, 0f, 160f, 10f);
                    line.pivot = new Vector2(0f, 0.5f);
                    Ui.Image("Segment", line, 80f, 0f, 160f, 10f, Color.white, false);
                    Text number = Ui.Text("Number", circle.transform, 0f, 0f, 120f, 120f, "", Color.black);
                    Ui.Add<LEVEL26.Circle>(circle, "numberText", number, "line", line, "slot", new Vector2(x, y), "Number", numbers[y, x]);
                }
            var circleGroup = Ui.Add<LEVEL26.CircleGroup>(group);
            var solve = Ui.Add<LEVEL26.SolveData>(solveRect, "guideWidth", guideWidth, "guideHeight", guideHeight, "circleGroup", circleGroup);
            Ui.Add<LEVEL26.MainLogic>(root, "solveData", solve, "PatternIndex", 26);
            return root.gameObject;
        }
    }
}
