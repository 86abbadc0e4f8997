using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL23's prefab: the goal (named Goal, its collider off until the gate opens) with a two-line
    /// gate across its bottom, each line with a touch strip, and the ball below.
    /// </summary>
    public static class Level23
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL23");
            root.gameObject.AddComponent<Canvas>();
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1000f);
            Image goal = Ui.Image("Goal", solveRect, 0f, 250f, 300f, 200f, GameConfig.BlankColor_0, false);
            var collider = goal.gameObject.AddComponent<PolygonCollider2D>();
            collider.points = new[] { new Vector2(-150f, -100f), new Vector2(-150f, 100f), new Vector2(150f, 100f), new Vector2(150f, -100f) };
            collider.enabled = false;
            var left = Line("LeftLine", goal.transform, -150f, 0f, "LeftTouch");
            var right = Line("RightLine", goal.transform, 150f, 1f, "RightTouch");
            var goalGroup = Ui.Add<LEVEL23.GoalGroup>(goal, "leftLine", left, "rightLine", right);
            var ball = Ui.Add<LEVEL23.DragBall>(Ui.Image("Ball", solveRect, 0f, -300f, 80f, 80f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL23.SolveData>(solveRect, "goalGroup", goalGroup, "dragBall", ball);
            Ui.Add<LEVEL23.MainLogic>(root, "solveData", solve, "PatternIndex", 23);
            return root.gameObject;
        }

        /// <summary>A 150 px gate line hinged at its outer end (pivot x), with a touch strip over it.</summary>
        static LEVEL23.Line Line(string name, Transform goal, float x, float pivotX, string touchName)
        {
            Image line = Ui.Image(name, goal, x, -100f, 150f, 10f, GameConfig.ColorRed, false);
            line.rectTransform.pivot = new Vector2(pivotX, 0.5f);
            Image strip = Ui.Image(touchName, line.transform, pivotX == 0f ? 75f : -75f, 0f, 150f, 60f, Ui.Clear);
            var touch = Ui.Add<LEVEL23.TouchEvent>(strip);
            return Ui.Add<LEVEL23.Line>(line, "touchEvent", touch);
        }
    }
}
