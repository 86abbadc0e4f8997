/*
 * Plays levels 2 to 11 with input lines sent through Do, checking for each level that a wrong or
 * partial attempt leaves it uncleared and the solving input clears it. The Turn helper presses and
 * turns finger 0 round a 150 px circle for level 7. TurnsLeft reads each pipe's current z rotation
 * so level 11 taps each tile just enough times, whatever rotation it starts in.
 */
using System;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels2_11Tests
    {
        [Fact]
        public void Level2PullingTheLeftPanelDownToItsPlaceClears()
        {
            Level(2);
            Do("drag LeftPanel -200 200");
            AssertNotCleared(2);
            Do("drag LeftPanel -200 -20");
            AssertCleared(2);
        }

        [Fact]
        public void Level3TappingTheXClears()
        {
            Level(3);
            // The 1.5 s wait shows a lone tap on Box10 does not clear even after time passes. The
            // later taps begin with Box10 again.
            Do("tap Box10", "wait 1.5");
            AssertNotCleared(3);
            Do("tap Box10", "tap Box00", "tap Box20", "tap Box11", "tap Box02", "tap Box22");
            AssertCleared(3);
        }

        [Fact]
        public void Level4MatchingTheLeavesInPairsClears()
        {
            Level(4);
            Do("tap LeafA", "tap LeafB");
            AssertNotCleared(4);
            Do("tap LeafA", "tap LeafE", "tap LeafB", "tap LeafF", "tap LeafC", "tap LeafD");
            AssertCleared(4);
            Vector2 cover = Find<RectTransform>("Blind").sizeDelta;
            // After the clear the Blind must cover at least 720 by 1280.
            Assert.True(cover.x >= 720f && cover.y >= 1280f);
        }

        [Fact]
        public void Level5SpellingOkInTheAreasClears()
        {
            Level(5);
            Do("drag LetterK -100 150", "drag LetterO 100 150");
            AssertNotCleared(5);
            Do("drag LetterK 0 -100", "drag LetterO -100 150", "drag LetterK 100 150");
            AssertCleared(5);
        }

        [Fact]
        public void Level6PushingBothBarsDownWithTwoFingersClears()
        {
            Level(6);
            Do("drag LeftBar -120 -300");
            AssertNotCleared(6);
            Do("down 0 LeftBar", "down 1 RightBar");
            // Both fingers step down together in 40 px steps from -40 to -400, ten moves each,
            // with the bars at x ±120.
            for (int y = -40; y >= -400; y -= 40) Do("move 0 -120 " + y, "move 1 120 " + y);
            Do("up 0", "up 1");
            AssertCleared(6);
        }

        /// <summary>Finger 0 turns the wheel from one angle to another around its centre, a ninth of the way a frame.</summary>
        static void Turn(float from, float to)
        {
            // There are ten points, i from 0 to 9, so both from and to are sent; i = 0 presses and
            // the rest move. Angles are counter-clockwise from the positive x axis. Turn(0, 90)
            // goes from (150, 0) to (0, 150) in 10 degree steps.
            for (int i = 0; i <= 9; i++)
            {
                float a = (from + (to - from) * i / 9f) * Mathf.Deg2Rad;
                Do(FormattableString.Invariant($"{(i == 0 ? "down" : "move")} 0 {150f * Mathf.Cos(a)} {150f * Mathf.Sin(a)}"));
            }
            Do("up 0");
        }

        [Fact]
        public void Level7AQuarterTurnThenUprightAgainClears()
        {
            Level(7);
            Turn(0f, 90f);
            Turn(90f, 135f);
            AssertNotCleared(7);
            Assert.False(Active("LastOverlay"));
            // LastOverlay appears only on this second 0 to 90 turn, after the earlier 0 to 90 and
            // 90 to 135 turns left it hidden.
            Turn(0f, 90f);
            Assert.True(Active("LastOverlay"));
            Turn(90f, 180f);
            AssertCleared(7);
        }

        [Fact]
        public void Level8PickingTheTwoDiamondsClears()
        {
            Level(8);
            Do("tap Box21", "tap Box11");
            AssertNotCleared(8);
            Do("tap Box21", "tap Box02");
            AssertCleared(8);
        }

        [Fact]
        public void Level9SettingTheLockToZeroNineClears()
        {
            Level(9);
            Do("drag Wheel2 100 290");
            AssertNotCleared(9);
            Do("drag Wheel2 100 130");
            AssertCleared(9);
        }

        [Fact]
        public void Level10JoiningTheLinesEndToEndClears()
        {
            Level(10);
            Do("drag LeftLine -100 60");
            AssertNotCleared(10);
            Do("drag LeftLine -100 0");
            AssertCleared(10);
        }

        /// <summary>How many taps (a quarter turn each) bring the tile's pipe back to how it is drawn.</summary>
        static int TurnsLeft(string xy) => (4 - Mathf.RoundToInt(Find<RectTransform>("Pipe" + xy).localEulerAngles.z / 90f) % 4) % 4;

        [Fact]
        public void Level11TurningThePipesIntoARingClears()
        {
            Level(11);
            string[] tiles = { "01", "11", "00", "10" };
            // Array.Find picks the first tile whose TurnsLeft is not 1, or Tile01 if every tile
            // needs exactly one. For example a pipe at z 270 gives round(3) % 4 = 3, and (4 - 3) %
            // 4 = 1 tap left.
            Do("tap Tile" + (Array.Find(tiles, xy => TurnsLeft(xy) != 1) ?? "01"), "wait 0.3");
            AssertNotCleared(11);
            foreach (string xy in tiles)
                for (int i = TurnsLeft(xy); i > 0; i--) Do("tap Tile" + xy, "wait 0.3");
            AssertCleared(11);
        }
    }
}
