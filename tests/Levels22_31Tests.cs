/*
 * Plays levels 22 to 31 by feeding input lines to Do: fingers by index, taps, waits, and drags
 * given as a named object to a point, a named object onto another, or from one point to another.
 * Each test first sends an attempt that must leave the level uncleared, then the solving input.
 * Level 31 also has a test for input sent just after the solve.
 */
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels22_31Tests
    {
        [Fact]
        public void Level22SlidersInStepOrderCloseBothShutters()
        {
            Level(22);
            Do("drag Slider2 80 20");
            AssertNotCleared(22);
            // Each slider is first set alone. Then sliders 0 and 2, and afterwards 1 and 3, are
            // held together by two fingers and moved between y 20 and y -480 in one move.
            Do("drag Slider0 -240 20", "drag Slider2 80 20", "drag Slider1 -80 -480", "drag Slider3 240 -480",
                "down 0 Slider0", "down 1 Slider2", "move 0 -240 -480", "move 1 80 -480", "up 0", "up 1",
                "down 0 Slider1", "down 1 Slider3", "move 0 -80 20", "move 1 240 20", "up 0", "up 1");
            AssertCleared(22);
        }

        [Fact]
        public void Level23TwoFingersOpenTheGateThenTheBallDropsIn()
        {
            Level(23);
            Do("drag Ball Goal");
            AssertNotCleared(23);
            // Finger 1 holds RightTouch while finger 0 slides from LeftTouch through three points.
            // The ball is dragged only after both fingers lift.
            Do("down 1 RightTouch", "down 0 LeftTouch", "move 0 -79.5 175.7", "move 0 -92.5 198.2", "move 0 -112.5 215",
                "up 0", "up 1", "drag Ball Goal");
            AssertCleared(23);
        }

        [Fact]
        public void Level24TwoDiagonalCutsThenEachTriangleOnItsOutline()
        {
            Level(24);
            Do("drag AnchorLU AnchorRD", "drag AnchorLD AnchorRU", "drag Up 75 -300");
            AssertNotCleared(24);
            // Each of the four triangles is dropped at y -300, at x 225, 75, -75 or -225. Up is
            // moved from its wrong first spot at 75.
            Do("drag Up -225 -300", "drag Right -75 -300", "drag Down 75 -300", "drag Left 225 -300");
            AssertCleared(24);
        }

        [Fact]
        public void Level25AlignedTokensLetTheFillBeSwiped()
        {
            Level(25);
            Do("drag Token0 340 150");
            AssertNotCleared(25);
            // Tokens 1 to 4 are stacked onto Token0 before it is dragged. The drag to (340, 150)
            // is then done twice.
            Do("drag Token1 Token0", "drag Token2 Token0", "drag Token3 Token0", "drag Token4 Token0",
                "drag Token0 340 150", "drag Token0 340 150");
            AssertCleared(25);
        }

        [Fact]
        public void Level26OnePathThroughEveryCircleInOneTwoThreeOrder()
        {
            Level(26);
            Do("down 0 -80 90", "move 0 -240 250", "move 0 -240 90", "up 0");
            AssertNotCleared(26);
            Do("down 0 -240 90", "move 0 -240 -70", "move 0 -80 -70", "move 0 80 90", "move 0 -80 250", "move 0 80 250",
                "move 0 240 250", "move 0 240 90", "move 0 80 -70", "move 0 240 -70", "up 0");
            AssertCleared(26);
        }

        [Fact]
        public void Level27HiddenSequenceWithTwoButtonsHeld()
        {
            Level(27);
            // Ten plain taps (1, 1, 2 … 8, 8) with no finger held do not clear.
            foreach (string n in new[] { "1", "1", "2", "3", "4", "5", "6", "7", "8", "8" }) Do("tap Button" + n);
            AssertNotCleared(27);
            // Finger 1 holds one button while another is tapped, pairing 1 with 8, 2 with 7 and 3
            // with 6. Then 1, 8, 4 and 5 are tapped with nothing held.
            Do("down 1 Button1", "tap Button8", "up 1", "down 1 Button2", "tap Button7", "up 1", "down 1 Button3", "tap Button6", "up 1",
                "tap Button1", "tap Button8", "tap Button4", "tap Button5");
            AssertCleared(27);
        }

        [Fact]
        public void Level28PinchesGrowTheCircleToTheScreenDiagonal()
        {
            Level(28);
            // A one-finger drag across the screen is not a pinch.
            Do("drag -300 0 300 0");
            AssertNotCleared(28);
            for (int i = 0; i < 4; i++)
                Do("down 0 -20 -20", "down 1 20 20", "move 0 -330 -520", "move 1 330 520", "up 0", "up 1");
            AssertCleared(28);
        }

        [Fact]
        public void Level29SpellOnAndOffThenTapOnBeforeOff()
        {
            // This drags Letters 1 and 2 to the left spot and Letters 3 to 5 to the right one. It
            // is sent before both attempts.
            string[] spell = { "drag Letter1 -170 100", "drag Letter2 -170 100", "drag Letter3 170 100", "drag Letter4 170 100", "drag Letter5 170 100" };
            Level(29);
            Do(spell);
            Do("tap 170 100");
            AssertNotCleared(29);
            Do(spell);
            // The left tap comes first, and 3 s pass before the right one. Tapping the right alone
            // did not clear.
            Do("tap -170 100", "wait 3", "tap 170 100");
            AssertCleared(29);
        }

        [Fact]
        public void Level30EachShapeTappedOncePerSide()
        {
            Level(30);
            Do("tap Triangle", "tap Triangle", "tap Square");
            AssertNotCleared(30);
            // Circle gets one tap, Triangle three, Square four and Pentagon five. The first
            // attempt's stray taps on this level do not stop this count from clearing it.
            Do("tap Circle");
            for (int i = 0; i < 3; i++) Do("tap Triangle");
            for (int i = 0; i < 4; i++) Do("tap Square");
            for (int i = 0; i < 5; i++) Do("tap Pentagon");
            AssertCleared(30);
        }

        [Fact]
        public void Level31WheelsScrolledToThePatternsNumbers()
        {
            Level(31);
            Do("drag Wheel1 -200 -40", "drag Wheel2 0 180", "drag Wheel3 200 -40");
            AssertNotCleared(31);
            // A second, further drag on Wheel3 down to -280 completes the numbers.
            Do("drag Wheel3 200 -280");
            AssertCleared(31);
        }

        [Fact]
        public void Level31WheelNudgedDuringTheFlashLeavesTheBackgroundAsItWas()
        {
            Level(31);
            Do("drag Wheel1 -200 -40", "drag Wheel2 0 180", "drag Wheel3 200 -40", "drag Wheel3 200 -280", "wait 0.3",
                "drag 200 -200 200 -190");
            AssertCleared(31);
            // The background must still be BlankColor after the nudge. The cast to Color32
            // compares byte channels rather than floats.
            Assert.Equal(GameConfig.BlankColor, (UnityEngine.Color32)Find<UnityEngine.UI.Image>("LevelBackground").color);
        }
    }
}
