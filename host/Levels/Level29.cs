/*
 * Builds the LEVEL29 prefab: screen-sized guides, a SolveData rect, a GoalGroup with one shared
 * Blind and two Goal buttons, and five letter tiles. The Blind starts as a zero-size image. Both
 * goals are given the Blind, and the Blind gets SolveData only once SolveData exists, so these
 * links are set with Ui.Set after the components are created. Goal builds each goal as a Button
 * with a BoxCollider2D and an empty Word text, and registers SelectGoal on its onClick.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL29's prefab: two goals (each named Goal, with a collider for the drop and a button that
    /// calls SelectGoal) above the blind they share, and the letters O, N, O, F, F in a row below.
    /// </summary>
    public static class Level29
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL29");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1000f);
            RectTransform goals = Ui.Rect("GoalGroup", solveRect, 0f, 100f, 720f, 300f);
            // The Blind is created before the goals so both can be pointed at the same instance.
            var blind = Ui.Add<LEVEL29.Blind>(Ui.Image("Blind", goals, 0f, 0f, 0f, 0f, Color.white, false));
            LEVEL29.Goal left = Goal(goals, -170f), right = Goal(goals, 170f);
            Ui.Set(left, "blind", blind);
            Ui.Set(right, "blind", blind);
            var goalGroup = Ui.Add<LEVEL29.GoalGroup>(goals, "leftGoal", left, "rightGoal", right);
            string[] letters = { "O", "N", "O", "F", "F" };
            for (int i = 0; i < letters.Length; i++)
            {
                // Letters start at x = -260 and step 130, so the five sit at -260, -130, 0, 130
                // and 260.
                Image letter = Ui.Image("Letter" + (i + 1), solveRect, -260f + 130f * i, -250f, 100f, 100f, GameConfig.ColorYellow);
                Ui.Text("Text", letter.transform, 0f, 0f, 100f, 100f, letters[i], Color.black);
                Ui.Add<LEVEL29.Letter>(letter, "LetterString", letters[i]);
            }
            var solve = Ui.Add<LEVEL29.SolveData>(solveRect, "guideWidth", guideWidth, "guideHeight", guideHeight, "goalGroup", goalGroup);
            // This link closes the loop: SolveData reaches the Blind through GoalGroup and its
            // goals, and the Blind now reaches SolveData.
            Ui.Set(blind, "solveData", solve);
            Ui.Add<LEVEL29.MainLogic>(root, "solveData", solve, "PatternIndex", 29);
            return root.gameObject;
        }

        static LEVEL29.Goal Goal(Transform parent, float x)
        {
            Button button = Ui.Button("Goal", parent, x, 0f, 240f, 240f);
            button.targetGraphic.color = GameConfig.BlankColor_1;
            // The collider matches the 240 px button.
            button.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(240f, 240f);
            Ui.Text("Word", button.transform, 0f, 0f, 240f, 240f, "", Color.white);
            // The Goal component is added to the button's own object, so the onClick listener
            // below targets it directly.
            var goal = Ui.Add<LEVEL29.Goal>(button);
            button.onClick.AddPersistentListener(goal, "SelectGoal");
            return goal;
        }
    }
}
