using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL21's prefab: the curtain, placed over the upper half (it starts one guide height higher), and
    /// below it a track at y = -250 where the circle runs between x = -195 and 195 across the switch at the
    /// centre, with a touch area beyond each end.
    /// </summary>
    public static class Level21
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL21");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            var curtain = Ui.Image("Curtain", root, 0f, 250f, 600f, 500f, GameConfig.ColorBlue, false).gameObject.AddComponent<LEVEL21.Blind>();
            RectTransform track = Ui.Rect("Track", root, 0f, -250f, 480f, 100f);
            Image switchImage = Ui.Image("CircleSwitch", track, 0f, 0f, 60f, 60f, GameConfig.ColorYellow, false);
            Ui.Add<CircleCollider2D>(switchImage, "radius", 30f, "isTrigger", true);
            var circleSwitch = switchImage.gameObject.AddComponent<LEVEL21.CircleSwitch>();
            Image circle = Ui.Image("Circle", track, 0f, 0f, 80f, 80f, GameConfig.ColorRed);
            Ui.Add<CircleCollider2D>(circle, "radius", 40f, "isTrigger", true);
            Ui.Add<Rigidbody2D>(circle, "bodyType", RigidbodyType2D.Kinematic);
            var moving = circle.gameObject.AddComponent<LEVEL21.CircleMoving>();
            var left = Ui.Image("LeftArea", track, -290f, 0f, 100f, 100f, GameConfig.BlankColor_1).gameObject.AddComponent<LEVEL21.BlockTouch>();
            var right = Ui.Image("RightArea", track, 290f, 0f, 100f, 100f, GameConfig.BlankColor_1).gameObject.AddComponent<LEVEL21.BlockTouch>();
            var solve = Ui.Add<LEVEL21.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "blind", curtain,
                "moveCircle", moving, "switchCircle", circleSwitch, "leftArea", left, "rightArea", right);
            Ui.Add<LEVEL21.MainLogic>(root, "solveData", solve, "PatternIndex", 21);
            return root.gameObject;
        }
    }
}
