/*
 * Builds LEVEL32: a clock face, two filled-image blinds, and a hand group holding minute and hour
 * hands, each hand wired for press, drag and release. ClockHands holds both hands, and SolveData
 * receives the clock, the hands and both blinds before MainLogic takes it with pattern index 32.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL32's prefab: a clock with an hour and a minute hand on its centre, two radial shutters over it.</summary>
    public static class Level32
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL32");
            Image clock = Ui.Image("Clock", root, 0f, 0f, 500f, 500f, Ui.Dark, false);
            Image top = Ui.Image("BlindTop", root, 0f, 150f, 500f, 200f, GameConfig.ColorRed, false);
            Image bottom = Ui.Image("BlindBottom", root, 0f, -150f, 500f, 200f, GameConfig.ColorRed, false);
            // The Filled type lets each blind be shown partly through its fill amount instead of
            // through its size.
            top.type = bottom.type = Image.Type.Filled;
            var blindTop = Ui.Add<LEVEL32.Blind>(top);
            var blindBottom = Ui.Add<LEVEL32.Blind>(bottom);
            // The hand group is created after the blinds, so it follows them in sibling order and
            // is drawn over them.
            RectTransform hands = Ui.Rect("ClockHands", root, 0f, 0f, 10f, 10f);
            Image minute = Ui.Image("MinuteHand", hands, 0f, 0f, 16f, 220f, Color.white);
            Image hour = Ui.Image("HourHand", hands, 0f, 0f, 30f, 140f, Color.white);
            // With the pivot at the bottom centre, each hand turns about its base at the group
            // origin rather than about its middle.
            minute.rectTransform.pivot = hour.rectTransform.pivot = new Vector2(0.5f, 0f);
            var minuteHand = Ui.Add<LEVEL32.MinuteHand>(minute);
            var hourHand = Ui.Add<LEVEL32.HourHand>(hour);
            foreach (Component hand in new Component[] { minuteHand, hourHand })
            {
                Ui.On(hand, EventTriggerType.PointerDown, hand, "Select");
                Ui.On(hand, EventTriggerType.Drag, hand, "Drag");
                Ui.On(hand, EventTriggerType.PointerUp, hand, "UnSelect");
            }
            var clockHands = Ui.Add<LEVEL32.ClockHands>(hands, "minuteHand", minuteHand, "hourHand", hourHand);
            var solve = Ui.Add<LEVEL32.SolveData>(root, "clock", clock.gameObject, "clockHands", clockHands, "blindTop", blindTop, "blindBottom", blindBottom);
            Ui.Add<LEVEL32.MainLogic>(root, "solveData", solve, "PatternIndex", 32);
            return root.gameObject;
        }
    }
}
