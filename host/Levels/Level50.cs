using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL50's prefab (the form with a goal and a square list): the 240 x 240 goal split into four slots (colliders
    /// named "GoalTrigger"), four squares in a row below it, dragged through EventTriggers, and the square to pinch
    /// (160 x 160, hidden until every slot is filled).
    /// </summary>
    public static class Level50
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL50");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            Image goal = Ui.Image("Goal", root, 0f, 150f, 240f, 240f, GameConfig.BlankColor_0, false);
            var triggers = new LEVEL50.GoalTrigger[4];
            for (int i = 0; i < 4; i++)
            {
                Image slot = Ui.Image("GoalTrigger", goal.transform, i % 2 == 0 ? -60f : 60f, i < 2 ? 60f : -60f, 110f, 110f, GameConfig.BlankColor_2, false);
                Ui.Add<BoxCollider2D>(slot, "size", new Vector2(110f, 110f));
                triggers[i] = Ui.Add<LEVEL50.GoalTrigger>(slot);
            }
            var solve = Ui.Add<LEVEL50.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight);
            var squares = new LEVEL50.Square[4];
            for (int i = 0; i < 4; i++)
            {
                Image image = Ui.Image("Square" + (i + 1), root, -270f + 180f * i, -300f, 110f, 110f, GameConfig.ColorRed);
                Ui.Add<BoxCollider2D>(image, "size", new Vector2(110f, 110f));
                squares[i] = Ui.Add<LEVEL50.Square>(image);
                Ui.On(image, EventTriggerType.PointerDown, squares[i], "OnPointerDown");
                Ui.On(image, EventTriggerType.Drag, squares[i], "OnDrag");
                Ui.On(image, EventTriggerType.PointerUp, squares[i], "OnPointerUp");
            }
            var last = Ui.Add<LEVEL50.CollapseSquare>(Ui.Image("CollapseSquare", root, 0f, 150f, 160f, 160f, GameConfig.ColorRed, false));
            Ui.Set(solve, "targetGoal", Ui.Add<LEVEL50.Goal>(goal, "triggerList", triggers, "lastSquare", last), "squareList", squares);
            Ui.Add<LEVEL50.MainLogic>(root, "solveData", solve, "PatternIndex", 50);
            return root.gameObject;
        }
    }
}
