using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LEVEL66;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL66's prefab: two curtains off the sides of the screen and a slider bar with its knob. The
    /// scene wired the knob's touch methods through an EventTrigger. World units are pixels here, so
    /// the prefab's speeds are given in pixels (100 a unit): a swipe step over 50 px a frame closes the
    /// curtains at 400 px a second, and they open at 50.
    /// </summary>
    public static class Level66
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL66");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            RectTransform curtains = Ui.Rect("Curtains", root, 0f, 0f, 720f, 960f);
            Image left = Ui.Image("LeftCurtain", curtains, -720f, 0f, 720f, 960f, GameConfig.ColorRed, false);
            Image right = Ui.Image("RightCurtain", curtains, 720f, 0f, 720f, 960f, GameConfig.ColorRed, false);
            var blindGroup = Ui.Add<BlindGroup>(curtains, "leftBlind", left.rectTransform, "rightBlind", right.rectTransform,
                "blindInSpeed", 400f, "blindOutSpeed", 50f);
            Image bar = Ui.Image("Bar", root, 0f, -350f, 600f, 20f, GameConfig.BlankColor_3, false);
            Image knob = Ui.Image("Knob", bar.transform, 0f, 0f, 90f, 90f, GameConfig.BaseColor);
            var circle = Ui.Add<Circle>(knob, "detectSwipe", 50f);
            Ui.On(knob, EventTriggerType.PointerDown, circle, "OnTouchDown");
            Ui.On(knob, EventTriggerType.PointerUp, circle, "OnTouchUp");
            Ui.On(knob, EventTriggerType.Drag, circle, "OnTouchDrag");
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "barGroup", bar.rectTransform, "blindGroup", blindGroup, "circle", circle);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 66);
            return root.gameObject;
        }
    }
}
