using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL20's prefab: a clock at the centre showing 12:00, its minute hand (pivot at the centre, 220 px
    /// long) wired by the scene's EventTrigger to Select / Drag / UnSelect, the hour hand, and the blind
    /// that waits one guide height below the screen.
    /// </summary>
    public static class Level20
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL20");
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            Image face = Ui.Image("ClockFace", root, 0f, 0f, 500f, 500f, GameConfig.BlankColor_0, false);
            RectTransform hands = Ui.Rect("ClockHands", root, 0f, 0f, 0f, 0f);
            Image hour = Hand("HourHand", hands, 24f, 140f, GameConfig.BlankColor_4, false);
            Image minute = Hand("MinuteHand", hands, 40f, 220f, GameConfig.ColorRed, true);
            var minuteHand = minute.gameObject.AddComponent<LEVEL20.MinuteHand>();
            Ui.On(minute, EventTriggerType.PointerDown, minuteHand, "Select");
            Ui.On(minute, EventTriggerType.Drag, minuteHand, "Drag");
            Ui.On(minute, EventTriggerType.PointerUp, minuteHand, "UnSelect");
            var clockHands = Ui.Add<LEVEL20.ClockHands>(hands, "minuteHand", minuteHand, "hourHand", hour.gameObject.AddComponent<LEVEL20.HourHand>());
            var blind = Ui.Image("ClockBlind", root, 0f, 0f, 720f, 1280f, GameConfig.ColorBlue, false).gameObject.AddComponent<LEVEL20.Blind>();
            var solve = Ui.Add<LEVEL20.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "clock", face.gameObject, "clockHands", clockHands, "blind", blind);
            Ui.Add<LEVEL20.MainLogic>(root, "solveData", solve, "PatternIndex", 20);
            return root.gameObject;
        }

        static Image Hand(string name, Transform parent, float w, float h, Color color, bool raycast)
        {
            Image hand = Ui.Image(name, parent, 0f, 0f, w, h, color, raycast);
            hand.rectTransform.pivot = new Vector2(0.5f, 0f);
            return hand;
        }
    }
}
