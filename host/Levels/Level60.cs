using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL60's prefab: two blinds at the sides of a 600 px board and two boxes below; the level
    /// moves the left box off the board to the left. The boxes' press, release and drag reach them
    /// through EventTriggers, as the scene wired them.
    /// </summary>
    public static class Level60
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL60");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 600f);
            var leftBlind = Ui.Add<LEVEL60.Blind>(Ui.Image("LeftBlind", root, -600f, 200f, 600f, 500f, GameConfig.BlankColor_2, false));
            var rightBlind = Ui.Add<LEVEL60.Blind>(Ui.Image("RightBlind", root, 600f, 200f, 600f, 500f, GameConfig.BlankColor_3, false));
            var leftBox = Box("LeftBox", root, -300f);
            var rightBox = Box("RightBox", root, 0f);
            var solve = Ui.Add<LEVEL60.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "leftBox", leftBox, "rightBox", rightBox, "leftBlind", leftBlind, "rightBlind", rightBlind);
            Ui.Add<LEVEL60.MainLogic>(root, "solveData", solve, "PatternIndex", 60);
            return root.gameObject;
        }

        static LEVEL60.Box Box(string name, Transform root, float x)
        {
            var box = Ui.Add<LEVEL60.Box>(Ui.Image(name, root, x, -250f, 100f, 100f, GameConfig.ColorRed));
            Ui.On(box, EventTriggerType.PointerDown, box, "OnPointerDown");
            Ui.On(box, EventTriggerType.PointerUp, box, "OnPointerUp");
            Ui.On(box, EventTriggerType.Drag, box, "OnDrag");
            return box;
        }
    }
}
