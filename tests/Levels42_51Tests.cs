/*
 * Plays levels 42 to 51 with input lines sent through Do, each test pairing a failing attempt with
 * the solving one. Arc builds the line sequence for a finger pressed on a circle and moved along
 * it, and is used for the pies and turned or wound objects. Levels 44 and 51 also check that input
 * after a placement or a solve does not count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels42_51Tests
    {
        /// <summary>Finger f pressed on a circle around (cx, cy) at angle a0, moved along it to a1 (degrees, counter-clockwise) in 10° steps, lifted unless held.</summary>
        static string[] Arc(int f, float cx, float cy, float r, float a0, float a1, bool lift = true)
        {
            var lines = new List<string>();
            // Steps are one per whole 10 degrees, with at least 4, and steps + 1 points are sent
            // so both ends are included. Arc(0, -200, 0, 50, 90, 0) has 9 steps and presses at
            // (-200.0, 50.0).
            int steps = Math.Max(4, (int)(Math.Abs(a1 - a0) / 10f));
            for (int i = 0; i <= steps; i++)
            {
                double a = (a0 + (a1 - a0) * i / steps) * Math.PI / 180.0;
                // Invariant culture keeps a dot decimal separator, and the coordinates are rounded
                // to one decimal.
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.0} {3:0.0}", i == 0 ? "down" : "move", f, cx + r * Math.Cos(a), cy + r * Math.Sin(a)));
            }
            if (lift) lines.Add("up " + f);
            return lines.ToArray();
        }

        [Fact]
        public void Level42_TapTheBoxesByTheirMarks()
        {
            Level(42);
            Do("tap BoxLeft", "tap BoxMiddle", "tap BoxRight");
            AssertNotCleared(42);
            Do("tap BoxRight", "tap BoxLeft", "tap BoxMiddle");
            AssertCleared(42);
        }

        [Fact]
        public void Level43_PressTheButtonsTheShapesPointTo()
        {
            Level(43);
            Do("tap LeftButton", "tap LeftButton");
            AssertNotCleared(43);
            Do("tap LeftButton", "tap RightButton", "tap RightButton", "tap LeftButton");
            AssertCleared(43);
        }

        [Fact]
        public void Level44_TurnEveryPieUpright()
        {
            Level(44);
            // Each pie sits at (±200, 0) or (0, ±200) and is turned by an arc of radius 50 round
            // its own centre.
            Do(Arc(0, -200f, 0f, 50f, 90f, 0f));
            AssertNotCleared(44);
            Do(Arc(0, 0f, 200f, 50f, 90f, 0f));
            Do(Arc(0, 200f, 0f, 50f, 0f, 160f));
            Do(Arc(0, 0f, -200f, 50f, 0f, 90f));
            Do(Arc(0, -200f, 0f, 50f, 0f, -45f));
            AssertCleared(44);
        }

        [Fact]
        public void Level44_APieTurnedAwayAfterItsUprightReleaseIsNotDone()
        {
            Level(44);
            Do(Arc(0, 0f, 200f, 50f, 90f, 0f));
            // The top pie is turned upright and then turned back by 90 on a new press, so the
            // later turn must undo it.
            Do(Arc(0, 0f, 200f, 50f, 0f, 90f));
            Do(Arc(0, 200f, 0f, 50f, 0f, 160f));
            Do(Arc(0, 0f, -200f, 50f, 0f, 90f));
            Do(Arc(0, -200f, 0f, 50f, 0f, -135f));
            AssertNotCleared(44);
            Assert.False(Active("CompleteBlind"));
        }

        [Fact]
        public void Level45_TapAPathThroughOneTwoThree()
        {
            Level(45);
            Do("tap Circle00", "tap Circle01", "tap Circle11", "tap Circle10");
            AssertNotCleared(45);
            Do("tap Circle02", "tap Circle12", "tap Circle22", "tap Circle21", "tap Circle20", "tap Circle10", "tap Circle00", "tap Circle01", "tap Circle11");
            AssertCleared(45);
        }

        [Fact]
        public void Level46_DragEachTriangleIntoItsCorner()
        {
            Level(46);
            Do("drag -120 -240 -110 260", "drag -240 -300 110 40", "drag 120 -240 110 260", "drag 240 -300 -70 40");
            AssertNotCleared(46);
            Do("drag -70 40 -110 40");
            AssertCleared(46);
        }

        [Fact]
        public void Level47_HoldOneCircleWhileDraggingTheOther()
        {
            Level(47);
            Do("drag LeftCircle -40 0");
            AssertNotCleared(47);
            // Finger 1 holds LeftCircle for the whole drag of RightCircle; dragging LeftCircle
            // alone failed.
            Do("down 1 LeftCircle", "drag RightCircle 260 0", "up 1");
            AssertCleared(47);
        }

        [Fact]
        public void Level48_PutTheMirroredBoxOnTheDotThenTurnItClockwise()
        {
            Level(48);
            Do("drag DragBox 0 -300");
            // From 90 to -630 is 720 degrees clockwise in 72 steps, which is not enough. The
            // solving arc to -3310 turns 3400 degrees in 340 steps.
            Do(Arc(0, 0f, 200f, 50f, 90f, -630f));
            AssertNotCleared(48);
            Do(Arc(0, 0f, 200f, 50f, 90f, -3310f));
            AssertCleared(48);
        }

        [Fact]
        public void Level49_WindTheBallDownThenHoldItOnTheGoal()
        {
            Level(49);
            // This winds 1870 degrees counter-clockwise round (0, 100) at radius 150 in 187 steps
            // before the ball is moved.
            Do(Arc(0, 0f, 100f, 150f, 90f, 1960f));
            Do("down 0 Ball", "move 0 Goal", "wait 1", "up 0");
            AssertNotCleared(49);
            // The ball is held on Goal for 6 s, where 1 s failed.
            Do("down 0 Ball", "move 0 Goal", "wait 6", "up 0");
            AssertCleared(49);
        }

        [Fact]
        public void Level50_FillTheGoalThenPinchTheSquareToItsSize()
        {
            Level(50);
            Do("drag Square1 -60 210", "drag Square2 60 210", "drag Square3 -60 90", "drag Square4 -60 210");
            AssertNotCleared(50);
            // Square4 moves to the last goal cell, then after 1 s the pinch spreads from 100 px
            // apart to 500.
            Do("drag Square4 60 90", "wait 1", "down 0 -50 150", "down 1 50 150", "move 0 -150 150", "move 1 150 150",
                "move 0 -250 150", "move 1 250 150", "up 0", "up 1");
            AssertCleared(50);
        }

        [Fact]
        public void Level51_MoveTheBoxUpSliceItDownAndDropTheRightHalf()
        {
            Level(51);
            Do("drag MoveMask 0 200", "drag 0 240 60 60", "wait 1", "drag RightBox -50 -200");
            AssertNotCleared(51);
            Do("drag 0 240 0 60", "wait 1", "drag RightBox -50 -200");
            // Output's length after the solving drop marks where new text starts. The extra drag
            // must not play levelClearClip again, yet the level must stay cleared.
            int solved = Output.Length;
            Do("drag RightBox -30 -180");
            Assert.DoesNotContain("levelClearClip", Output.Substring(solved));
            AssertCleared(51);
        }
    }
}
