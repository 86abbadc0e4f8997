using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL10's prefab: a join area (CollapseArea) with the right line already in it, the left line to drag so its
    /// right end meets the right line's left end (each line's pivot and join point, CollapsePoint, are at its inner end; its
    /// collider takes the touches), the two boxes above and their goals below.</summary>
    public static class Level10
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL10");
            root.gameObject.AddComponent<Canvas>();
            RectTransform leftGoal = Ui.Image("LeftGoal", root, -250f, -350f, 100f, 100f, GameConfig.BlankColor_1, false).rectTransform;
            RectTransform rightGoal = Ui.Image("RightGoal", root, 250f, -350f, 100f, 100f, GameConfig.BlankColor_1, false).rectTransform;
            Image area = Ui.Image("CollapseArea", root, 0f, 0f, 400f, 200f, GameConfig.BlankColor_0, false);
            Ui.Add<BoxCollider2D>(area, "size", new Vector2(400f, 200f));
            var leftBox = Ui.Add<LEVEL10.Box>(Ui.Image("LeftBox", root, -250f, 350f, 80f, 80f, GameConfig.ColorBlue));
            var rightBox = Ui.Add<LEVEL10.Box>(Ui.Image("RightBox", root, 250f, 350f, 80f, 80f, GameConfig.ColorBlue));
            var leftLine = Line(root, "LeftLine", -100f, 250f, 1f);
            var rightLine = Line(root, "RightLine", 0f, 0f, 0f);
            var solve = Ui.Add<LEVEL10.SolveData>(root, "leftGoal", leftGoal, "rightGoal", rightGoal, "collapseArea", area.rectTransform,
                "leftBox", leftBox, "rightBox", rightBox, "leftLine", leftLine, "rightLine", rightLine);
            Ui.Add<LEVEL10.MainLogic>(root, "solveData", solve, "PatternIndex", 10);
            return root.gameObject;
        }

        static LEVEL10.Line Line(RectTransform root, string name, float x, float y, float pivotX)
        {
            Image line = Ui.Image(name, root, x, y, 200f, 20f, GameConfig.ColorYellow, false);
            line.rectTransform.pivot = new Vector2(pivotX, 0.5f);
            Ui.Add<BoxCollider2D>(line, "size", new Vector2(200f, 40f), "offset", new Vector2(100f - 200f * pivotX, 0f));
            var point = Ui.Add<BoxCollider2D>(Ui.Rect("CollapsePoint", line.transform, 0f, 0f, 40f, 40f), "size", new Vector2(40f, 40f));
            return Ui.Add<LEVEL10.Line>(line, "collapseCollider", point);
        }
    }
}
