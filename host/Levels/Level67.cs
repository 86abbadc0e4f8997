using UnityEngine;
using UnityEngine.UI;
using LEVEL67;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL67's prefab on a 360 x 800 play area (the right line starts at 0.9 of its width, on screen): two lines up
    /// top (the right one carries the ball), the basket below with its solid sides and floor and its goal trigger, the
    /// basket cover and the touch panel that moves it.
    /// Slide the right line in to the mark, the ball drops into the basket, then drag the cover onto it.
    /// </summary>
    public static class Level67
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL67");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 360f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 800f);
            Image basket = Ui.Image("Basket", root, 180f, -300f, 120f, 100f, GameConfig.BlankColor_3, false);
            Ui.Add<BoxCollider2D>(basket, "size", new Vector2(10f, 100f), "offset", new Vector2(-55f, 0f));
            Ui.Add<BoxCollider2D>(basket, "size", new Vector2(10f, 100f), "offset", new Vector2(55f, 0f));
            Ui.Add<BoxCollider2D>(basket, "size", new Vector2(120f, 10f), "offset", new Vector2(0f, -45f));
            RectTransform goal = Ui.Rect("GoalTrigger", root, 180f, -300f, 120f, 100f);
            var goalCollider = goal.gameObject.AddComponent<BoxCollider2D>();
            goalCollider.size = new Vector2(120f, 100f);
            goalCollider.isTrigger = true;
            var goalTrigger = goal.gameObject.AddComponent<GoalTrigger>();
            RectTransform lines = Ui.Rect("Lines", root, 0f, 250f, 360f, 300f);
            var leftLine = Ui.Add<DragLine>(Ui.Image("LeftLine", lines, -180f, 0f, 20f, 300f, GameConfig.BaseColor));
            Image right = Ui.Image("RightLine", lines, 324f, 0f, 20f, 300f, GameConfig.BaseColor);
            var rightLine = Ui.Add<DragLine>(right);
            Image ballImage = Ui.Image("Ball", right.transform, 0f, -190f, 60f, 60f, GameConfig.ColorRed, false);
            ballImage.gameObject.AddComponent<CircleCollider2D>().radius = 30f;
            ballImage.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var ball = ballImage.gameObject.AddComponent<Ball>();
            var cover = Ui.Add<BasketCover>(Ui.Image("BasketCover", root, 180f, -230f, 120f, 30f, GameConfig.ColorYellow, false));
            var touchPanel = Ui.Add<TouchPanel>(Ui.Image("TouchPanel", root, 0f, -50f, 720f, 880f, Ui.Clear));
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "basketCover", cover,
                "ball", ball, "goalTrigger", goalTrigger, "leftLine", leftLine, "rightLine", rightLine, "touchPanel", touchPanel);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 67);
            return root.gameObject;
        }
    }
}
