/*
 * Plays levels 12 to 21 through scripted input lines given to Do: a finger index with down, move
 * and up, tap or drag on a named object, or wait in seconds. Each test first makes a wrong or
 * partial attempt and checks the level is not cleared, then sends the solving input and checks it
 * is. The Turn helper builds the long run of clock-hand moves for level 20 as an array of move
 * lines.
 */
using System;
using System.Collections.Generic;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels12_21Tests
    {
        [Fact]
        public void Level12PickTheTwoOddBoxes()
        {
            Level(12);
            Do("tap Box1", "tap Box2");
            AssertNotCleared(12);
            Do("tap Box3", "tap Box7");
            AssertCleared(12);
        }

        [Fact]
        public void Level13SpreadTwoFingersUntilTheBarSpansTheBoard()
        {
            Level(13);
            // Both fingers start 80 px apart and spread only to 200 px. The second try reaches 900
            // px apart, from -450 to 450.
            Do("down 0 0 -40", "down 1 0 40", "move 0 0 -100", "move 1 0 100", "up 0", "up 1");
            AssertNotCleared(13);
            Do("down 0 0 -40", "down 1 0 40", "move 0 0 -250", "move 1 0 250", "move 0 0 -450", "move 1 0 450", "up 0", "up 1");
            AssertCleared(13);
        }

        [Fact]
        public void Level14DragTheIconAsideAndPressTheLevelsRestart()
        {
            Level(14);
            Do("drag Icon 0 300", "tap LevelRestartButton");
            AssertCleared(14);
        }

        [Fact]
        public void Level15TraceTheDottedPathFromTheRoot()
        {
            Level(15);
            Do("down 0 Cell00", "move 0 Cell01", "up 0");
            AssertNotCleared(15);
            // The first try goes from Cell00 straight to Cell01. The solving path instead leaves
            // the root through Cell10 and visits six cells in all.
            Do("down 0 Cell00", "move 0 Cell10", "move 0 Cell20", "move 0 Cell21", "move 0 Cell11", "move 0 Cell12", "up 0");
            AssertCleared(15);
        }

        [Fact]
        public void Level16TurnBothWheelsToTheCode()
        {
            Level(16);
            Do("down 0 -120 0", "move 0 -120 20", "move 0 -120 320", "up 0", "down 0 120 0", "move 0 120 20", "move 0 120 220", "up 0");
            AssertNotCleared(16);
            Do("down 0 120 0", "move 0 120 -20", "move 0 120 -120", "up 0");
            AssertCleared(16);
        }

        [Fact]
        public void Level17DragEachShapeOntoTheGoalOfItsSize()
        {
            Level(17);
            Do("drag ShapeA -200 200", "drag ShapeB 0 200", "drag ShapeC 200 200");
            AssertNotCleared(17);
            Do("drag ShapeA 0 200", "drag ShapeB 200 200", "drag ShapeC -200 200");
            AssertCleared(17);
        }

        [Fact]
        public void Level18TapTheShapesFromSmallestToLargest()
        {
            Level(18);
            Do("tap ShapeA", "tap ShapeB", "tap ShapeC", "tap ShapeD");
            AssertNotCleared(18);
            Do("tap ShapeB", "tap ShapeD", "tap ShapeA", "tap ShapeC");
            AssertCleared(18);
        }

        [Fact]
        public void Level19ChainEveryCircleCountingOneTwoThree()
        {
            Level(19);
            Do("down 0 -180 -180", "move 0 0 0", "up 0");
            AssertNotCleared(19);
            Do("down 0 0 0", "move 0 180 180", "move 0 180 0", "move 0 180 -180", "move 0 0 -180",
                "move 0 -180 0", "move 0 -180 180", "move 0 0 180", "up 0");
            AssertCleared(19);
        }

        /// <summary>Finger 0 moves round the clock centre at 150 px from one hand angle to another (degrees
        /// from 12 o'clock, counter-clockwise positive) in steps of at most 10 degrees.</summary>
        static string[] Turn(int from, int to)
        {
            var moves = new List<string>();
            // The body steps a by 10 toward to, or jumps to it once fewer than 10 remain, and the
            // move is added after each step. So the from angle gets no move and the to angle does.
            // Turn(0, -90) gives nine moves, at -10 … -90, the last at "150.00 0.00". Invariant
            // formatting keeps a dot decimal separator in any culture.
            for (int a = from; a != to; moves.Add(FormattableString.Invariant(
                $"move 0 {-150 * Math.Sin(a * Math.PI / 180):0.00} {150 * Math.Cos(a * Math.PI / 180):0.00}")))
                a = Math.Abs(to - a) < 10 ? to : a + Math.Sign(to - a) * 10;
            return moves.ToArray();
        }

        [Fact]
        public void Level20TurnTheMinuteHandToFivePastSeven()
        {
            Level(20);
            Do("down 0 0 150");
            // A negative angle is clockwise, so this is a quarter turn from 12 to 3 o'clock. It
            // matches the press at (0, 150).
            Do(Turn(0, -90));
            Do("up 0");
            AssertNotCleared(20);
            // Each pass of 9 o'clock drops that 10 degree step (GameConfig.GetAngleOffset), five here,
            // so the hands turn 1767 degrees back from 12:00 in all: 7:05 and a half.
            Do("down 0 150 0");
            // This runs from -90 to 1817, 1907 degrees counter-clockwise in 191 moves. The last
            // step is 7 degrees because 1817 is not a multiple of 10 from -90. The press at (150,
            // 0) matches the -90 start.
            Do(Turn(-90, 1817));
            Do("up 0");
            AssertCleared(20);
            Do("wait 1");
            // A second after the clear, the interstitial ad line must have been written to Output.
            Assert.Contains("[Ads] interstitial", Output);
        }

        [Fact]
        public void Level21HoldTheMovingCircleUntilTheCurtainIsDown()
        {
            Level(21);
            // Holding LeftArea for 2 s instead of the circle does not count.
            Do("down 0 LeftArea", "wait 2", "up 0");
            AssertNotCleared(21);
            // Held, the circle slows to 0.3 of its 300 px a second, and the curtain comes down in 7 s.
            Do("down 0 Circle");
            float x = Find<UnityEngine.RectTransform>("Circle").anchoredPosition.x;
            Do("wait 0.2");
            // x was read just after the press. At 0.3 × 300 px/s, 0.2 s moves about 18 px, inside
            // ±25, while the unslowed 60 px would fail.
            Assert.InRange(Find<UnityEngine.RectTransform>("Circle").anchoredPosition.x - x, -25f, 25f);
            // This brings the hold to 0.2 + 6.8 = 7 s, the curtain time, before release.
            Do("wait 6.8", "up 0");
            AssertCleared(21);
            UnityEngine.Vector2 stopped = Find<UnityEngine.RectTransform>("Circle").anchoredPosition;
            Do("wait 1");
            // Once the level is cleared the circle must stay where it stopped.
            Assert.Equal(stopped, Find<UnityEngine.RectTransform>("Circle").anchoredPosition);
        }
    }
}
