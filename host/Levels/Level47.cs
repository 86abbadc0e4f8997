using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL47's prefab: two boxes 300 apart on a line (colliders named "Box", as the code looks them up) and two circles 100 apart on the same line, left of them.</summary>
    public static class Level47
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL47");
            root.gameObject.AddComponent<Canvas>();
            var leftBox = Box(root, -40f);
            var rightBox = Box(root, 260f);
            var leftCircle = Ui.Add<LEVEL47.Circle>(Ui.Image("LeftCircle", root, -300f, 0f, 80f, 80f, GameConfig.ColorRed));
            var rightCircle = Ui.Add<LEVEL47.Circle>(Ui.Image("RightCircle", root, -200f, 0f, 80f, 80f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL47.SolveData>(root, "leftCircle", leftCircle, "rightCircle", rightCircle, "leftBox", leftBox, "rightBox", rightBox);
            Ui.Add<LEVEL47.MainLogic>(root, "solveData", solve, "PatternIndex", 47);
            return root.gameObject;
        }

        static LEVEL47.Box Box(RectTransform root, float x)
        {
            Image box = Ui.Image("Box", root, x, 0f, 120f, 120f, GameConfig.BlankColor_4, false);
            Ui.Add<BoxCollider2D>(box, "size", new Vector2(120f, 120f));
            return Ui.Add<LEVEL47.Box>(box);
        }
    }
}
