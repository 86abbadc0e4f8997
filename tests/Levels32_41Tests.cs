/*
 * Plays levels 32 to 41 with input lines sent through Do, each test pairing an attempt that must
 * not clear with the solving input. The circle helper Turn moves finger 0 from the angle stored in
 * the static field at. A caller must set at to match where it pressed before turning, as level 32
 * sets 90 for a press at (0, 100). Labelled finds circles by their label text rather than by
 * object name.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels32_41Tests
    {
        /// <summary>
        /// Finger 0's current angle in degrees. It is carried across Turn calls so each turn
        /// continues where the last one stopped.
        /// </summary>
        static float at;

        /// <summary>Finger 0 goes round the screen centre at radius r, 10 degrees a frame (positive: counter-clockwise).</summary>
        static void Turn(float r, float degrees)
        {
            // This sends |degrees| / 10 moves rounded up, so 45 sends five moves and turns 50.
            // Each move adds 10 to at first, so the starting angle is not sent again. From 90,
            // Turn(100, 400) sends 40 moves ending at 490 degrees.
            for (int i = 0; i < Mathf.Abs(degrees) / 10f; i++)
            {
                at += Mathf.Sign(degrees) * 10f;
                float x = r * Mathf.Cos(at * Mathf.Deg2Rad), y = r * Mathf.Sin(at * Mathf.Deg2Rad);
                Do(string.Format(CultureInfo.InvariantCulture, "move 0 {0} {1}", x, y));
            }
        }

        [Fact]
        public void Level32_HourHandTurnsClockwiseThenBack()
        {
            Level(32);
            at = 90f;
            Do("down 0 0 100");
            Turn(100f, 400f);
            AssertNotCleared(32);
            // These two turns go back and forth on the same press, and finger 0 lifts only after
            // them.
            Turn(100f, -400f);
            Turn(100f, 400f);
            Do("up 0");
            AssertCleared(32);
        }

        [Fact]
        public void Level33_BoxesTappedInIndexOrder()
        {
            Level(33);
            Do("tap Box2", "tap Box1", "tap Box3", "tap Box4");
            AssertNotCleared(33);
            Do("tap Box1", "tap Box2", "tap Box3", "tap Box4");
            AssertCleared(33);
        }

        [Fact]
        public void Level34_HalfDroppedOnTheOtherHalfsPointJoinsThem()
        {
            Level(34);
            Do("drag Whole CollapsePoint_2");
            AssertNotCleared(34);
            Do("drag Piece1 CollapsePoint_2");
            AssertCleared(34);
        }

        [Fact]
        public void Level35_BoxDroppedThenFlapPairsFoldedWithTwoFingers()
        {
            Level(35);
            // After the box drop and 3 s, one finger on FlapLeft does not clear.
            Do("drag DragBox TargetBox", "wait 3", "drag FlapLeft -50 0");
            AssertNotCleared(35);
            Do("down 0 FlapLeft", "down 1 FlapRight", "move 0 -100 0", "move 0 -50 0", "up 0", "up 1",
                "down 0 FlapUp", "down 1 FlapDown", "move 0 0 100", "move 0 0 50", "up 0", "up 1");
            AssertCleared(35);
        }

        [Fact]
        public void Level35_AFlapMovedBeforeItsPairIsHeldFollowsOnlyLaterMotion()
        {
            Level(35);
            // Finger 0 drags FlapLeft to -100 alone. Only its later 5 px move back to -95 happens
            // while finger 1 holds FlapRight.
            Do("drag DragBox TargetBox", "wait 3", "down 0 FlapLeft", "move 0 -100 0", "down 1 FlapRight", "move 0 -95 0");
            Assert.Equal(-145f, Find<RectTransform>("FlapLeft").anchoredPosition.x, 0.01f);
            Assert.Equal(145f, Find<RectTransform>("FlapRight").anchoredPosition.x, 0.01f);
        }

        [Fact]
        public void Level36_ArrowTilesKeepTheCoverOnTheGrid()
        {
            Level(36);
            // Each tap is followed by 1.2 s. The solving order starts with Tile01.
            Do("tap Tile00", "wait 1.2", "tap Tile12", "wait 1.2");
            AssertNotCleared(36);
            foreach (string tile in new[] { "Tile01", "Tile00", "Tile02", "Tile10", "Tile12", "Tile11" })
                Do("tap " + tile, "wait 1.2");
            AssertCleared(36);
        }

        /// <summary>Finger 0 moves the left circle (x = -220) to the top in steps of 100, then to the bottom in steps of 50.</summary>
        static void LeftCircleUpThenDown(float from)
        {
            // This goes from from + 100 up to 400 in steps of 100, then from 350 down to -400 in
            // steps of 50. From 0 that is 4 moves up and 16 down; from -400 it is 8 up.
            for (float y = from + 100f; y <= 400f; y += 100f) Do("move 0 -220 " + y);
            for (float y = 350f; y >= -400f; y -= 50f) Do("move 0 -220 " + y);
        }

        [Fact]
        public void Level37_LeftCirclePulledDownWhileBothAreHeld()
        {
            Level(37);
            Do("down 0 LeftCircle");
            LeftCircleUpThenDown(0f);
            Do("up 0");
            AssertNotCleared(37);
            Do("down 0 LeftCircle", "down 1 RightCircle");
            LeftCircleUpThenDown(-400f);
            Do("up 0", "up 1");
            AssertCleared(37);
        }

        [Fact]
        public void Level38_ButtonHeldUntilTheMeterIsFull()
        {
            Level(38);
            // Holding 4 s leaves the meter short; the 6.5 s hold below fills it.
            Do("down 0 MeterButton", "wait 4", "up 0");
            AssertNotCleared(38);
            Do("down 0 MeterButton", "wait 6.5", "up 0");
            AssertCleared(38);
        }

        [Fact]
        public void Level39_CoverComesDownOnlyWhenNothingTouches()
        {
            Level(39);
            Do("tap TouchArea", "wait 2.5", "tap TouchArea", "wait 3.5", "tap TouchArea");
            AssertNotCleared(39);
            AssertCleared(39);
        }

        /// <summary>The circle whose label reads n, found as a player reads it.</summary>
        static string Labelled(int n)
        {
            // This checks LabelA to LabelE and returns the matching circle, or null when no label
            // reads n.
            foreach (char c in "ABCDE")
                if (Find<Text>("Label" + c).text == n.ToString()) return "Circle" + c;
            return null;
        }

        [Fact]
        public void Level40_OneTappedAsManyTimesAsThereAreCircles()
        {
            Level(40);
            for (int n = 1; n <= 5; n++) Do("tap " + Labelled(n));
            AssertNotCleared(40);
            // The circle reading 1 is found once and tapped five times, once per circle.
            string one = Labelled(1);
            for (int i = 0; i < 5; i++) Do("tap " + one);
            AssertCleared(40);
        }

        [Fact]
        public void Level41_TrianglesToTheirCornersThenToTheCentre()
        {
            Level(41);
            Do("drag TriLU 225 375");
            AssertNotCleared(41);
            // The triangles go to the four corners at (±225, ±375), then after 2.5 s each is
            // dragged to a point 75 px off the centre on both axes.
            Do("drag TriLU -225 375", "drag TriLD -225 -375", "drag TriRU 225 375", "drag TriRD 225 -375", "wait 2.5",
                "drag TriLU 75 -75", "drag TriLD 75 75", "drag TriRU -75 -75", "drag TriRD -75 75");
            AssertCleared(41);
        }
    }
}
