using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL19's prefab: a 3 x 3 grid of numbered circles, 180 px apart around the centre (every one named
    /// Circle, as the code looks them up), each with a line that points at the next circle of the chain.
    /// </summary>
    public static class Level19
    {
        static readonly int[] numbers = { 1, 3, 2, 1, 2, 1, 2, 3, 3 };

        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL19");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("CircleGroup", root, 0f, 0f, 540f, 540f);
            for (int i = 0; i < 9; i++)
            {
                int x = i % 3, y = i / 3;
                Image circle = Ui.Image("Circle", group, (x - 1) * 180f, (y - 1) * 180f, 140f, 140f, GameConfig.ColorYellow, false);
                RectTransform line = Ui.Rect("Line", circle.transform, 0f, 0f, 0f, 0f);
                Ui.Image("Segment", line, 90f, 0f, 180f, 12f, GameConfig.ColorRed, false);
                Text number = Ui.Text("Number", circle.transform, 0f, 0f, 140f, 140f, "", Ui.Dark);
                Ui.Add<CircleCollider2D>(circle, "radius", 70f);
                Ui.Add<LEVEL19.Circle>(circle, "numberText", number, "line", line, "slot", new Vector2(x, y), "Number", numbers[i]);
            }
            var solve = Ui.Add<LEVEL19.SolveData>(root, "circleGroup", group.gameObject.AddComponent<LEVEL19.CircleGroup>());
            Ui.Add<LEVEL19.MainLogic>(root, "solveData", solve, "PatternIndex", 19);
            return root.gameObject;
        }
    }
}
