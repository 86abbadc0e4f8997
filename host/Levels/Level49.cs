using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL49's prefab: a 700 x 700 board (its guides), the blind that grows from the centre, the pivot showing the count, the goal (collider named "Goal", shown at count 0) and the ball orbiting the pivot at 150.</summary>
    public static class Level49
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL49");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            var blind = Ui.Add<LEVEL49.Blind>(Ui.Image("Blind", root, 0f, 0f, 10f, 10f, GameConfig.ColorBlue, false));
            Image pivot = Ui.Image("StaticArea", root, 0f, 100f, 100f, 100f, GameConfig.BlankColor_2, false);
            Text count = Ui.Text("Count", pivot.transform, 0f, 0f, 100f, 100f, "", Color.white);
            Image goal = Ui.Image("Goal", root, 0f, -300f, 140f, 140f, GameConfig.BlankColor_4, false);
            Ui.Add<BoxCollider2D>(goal, "size", new Vector2(140f, 140f));
            var area = Ui.Add<LEVEL49.StaticArea>(pivot, "countText", count, "goalArea", goal.gameObject);
            var ball = Ui.Add<LEVEL49.DragBall>(Ui.Image("Ball", root, 0f, 250f, 80f, 80f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL49.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "staticArea", area, "dragBall", ball, "blind", blind);
            Ui.Add<LEVEL49.MainLogic>(root, "solveData", solve, "PatternIndex", 49);
            return root.gameObject;
        }
    }
}
