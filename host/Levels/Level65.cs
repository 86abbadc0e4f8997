using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LEVEL65;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL65's prefab: the goal (GoalArea) up the screen, a rail (Line) and the ball on it at the
    /// bottom. Dragging the rail carries the ball up or down; held on the goal, the goal grows over the
    /// screen. The scene wired the ball's and the rail's touch methods through EventTriggers.
    /// </summary>
    public static class Level65
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL65");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            Image goal = Ui.Image("GoalArea", root, 0f, 250f, 150f, 150f, GameConfig.ColorGreen, false);
            goal.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(150f, 150f);
            goal.gameObject.AddComponent<GoalArea>();
            var goalGrow = goal.gameObject.AddComponent<GoalGrow>();
            Image line = Ui.Image("Line", root, 0f, 0f, 40f, 800f, GameConfig.BlankColor_3);
            line.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40f, 800f);
            var ballLine = line.gameObject.AddComponent<BallLine>();
            Touches(line, ballLine);
            Image ballImage = Ui.Image("Ball", root, 0f, -300f, 80f, 80f, GameConfig.ColorRed);
            ballImage.gameObject.AddComponent<CircleCollider2D>().radius = 40f;
            var ball = ballImage.gameObject.AddComponent<Ball>();
            Touches(ballImage, ball);
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "ball", ball, "ballLine", ballLine, "goalGrow", goalGrow);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 65);
            return root.gameObject;
        }

        static void Touches(Component where, MonoBehaviour target)
        {
            Ui.On(where, EventTriggerType.PointerDown, target, "OnTouchDown");
            Ui.On(where, EventTriggerType.PointerUp, target, "OnTouchUp");
            Ui.On(where, EventTriggerType.Drag, target, "OnTouchDrag");
        }
    }
}
