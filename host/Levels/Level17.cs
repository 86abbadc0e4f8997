using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL17's prefab: three outlined goals in a row at y = 200 (large, small, medium; every one named
    /// Goal, as the code looks them up) and three shapes below (ShapeA small, ShapeB medium, ShapeC large)
    /// to drag onto the goal of their size.
    /// </summary>
    public static class Level17
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL17");
            root.gameObject.AddComponent<Canvas>();
            RectTransform goals = Ui.Rect("GoalGroup", root, 0f, 200f, 600f, 200f);
            float[] goalX = { 0f, 200f, -200f };
            for (int i = 0; i < 3; i++)
            {
                float size = 80f + i * 40f;
                Image goal = Ui.Image("Goal", goals, goalX[i], 0f, size, size, GameConfig.BlankColor_3, false);
                Ui.Add<BoxCollider2D>(goal, "size", new Vector2(size, size));
                Ui.Add<LEVEL17.Goal>(goal, "index", i + 1);
            }
            RectTransform shapes = Ui.Rect("ShapeGroup", root, 0f, -250f, 600f, 200f);
            for (int i = 0; i < 3; i++)
            {
                float size = 80f + i * 40f;
                Ui.Add<LEVEL17.Shape>(Ui.Image("Shape" + (char)('A' + i), shapes, (i - 1) * 200f, 0f, size, size, GameConfig.ColorBlue), "index", i + 1);
            }
            var solve = Ui.Add<LEVEL17.SolveData>(root, "shapeGroup", shapes.gameObject.AddComponent<LEVEL17.ShapeGroup>(),
                "goalGroup", goals.gameObject.AddComponent<LEVEL17.GoalGroup>());
            Ui.Add<LEVEL17.MainLogic>(root, "solveData", solve, "PatternIndex", 17);
            return root.gameObject;
        }
    }
}
