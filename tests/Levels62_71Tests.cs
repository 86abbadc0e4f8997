/*
 * Plays levels 62 to 71 end to end through the Play helpers. Each test loads one level and sends
 * touch and wait commands. It first checks that a partial or wrong solution leaves the level
 * uncleared, then completes it and checks the clear. The asserts rest on the clear line the game
 * prints and on the best level it stores, as read by AssertCleared and AssertNotCleared.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels62_71Tests
    {
        [Fact]
        public void Level62HoldCountsUpToAHundred()
        {
            Level(62);
            // Pointer 0 is pressed on Counter and held for ten seconds of game time before it is
            // released.
            Do("down 0 Counter", "wait 10", "up 0");
            AssertCleared(62);
        }

        [Fact]
        public void Level63CoverUsesEveryButtonOnce()
        {
            Level(63);
            Do("tap Cell00", "wait 1.5", "tap Cell10", "wait 1.5");
            AssertNotCleared(63);
            // Over the six taps, with 1.5 s between them, Cell00 and Cell10 are each tapped twice;
            // the level clears only after the sixth.
            Do("tap Cell11", "wait 1.5", "tap Cell00", "wait 1.5", "tap Cell01", "wait 1.5", "tap Cell10");
            AssertCleared(63);
        }

        [Fact]
        public void Level64ShapesOnTheMarkedDotsOnly()
        {
            Level(64);
            Do("drag ShapeA -200 100", "drag ShapeB 0 100");
            AssertNotCleared(64);
            Do("drag ShapeB 200 100");
            AssertCleared(64);
        }

        [Fact]
        public void Level64ShapeTakenOffTheEmptyDotAndDroppedAsideClears()
        {
            Level(64);
            Do("drag ShapeA -200 100", "drag ShapeC 0 100", "drag ShapeB 200 100");
            AssertNotCleared(64);
            // With ShapeA, ShapeB and ShapeC all placed the level stays uncleared; moving ShapeC
            // away to y -100 is what clears it.
            Do("drag ShapeC 0 -100");
            AssertCleared(64);
        }

        [Fact]
        public void Level65HoldTheBallInTheGoalUntilItFillsTheScreen()
        {
            Level(65);
            Do("down 0 0 -350", "move 0 0 200", "wait 1.5", "up 0");
            AssertNotCleared(65);
            // The same press-and-move clears only when held for 15 s; the 1.5 s hold above did
            // not.
            Do("down 0 0 -350", "move 0 0 200", "wait 15", "up 0");
            AssertCleared(65);
        }

        [Fact]
        public void Level66FastSwipesCloseTheCurtains()
        {
            Level(66);
            Do("down 0 Knob");
            for (int i = 1; i <= 12; i++) Do("move 0 " + i * 20 + " -350");
            Do("up 0");
            AssertNotCleared(66);
            Do("down 0 Knob");
            // The first stroke went in twelve 20-unit steps from x 20 to 240 and did not clear;
            // here each of the 30 rounds jumps 500 units between x 250 and -250.
            for (int i = 0; i < 30; i++) Do("move 0 250 -350", "move 0 -250 -350");
            Do("up 0");
            AssertCleared(66);
        }

        [Fact]
        public void Level67LineDropsTheBallThenTheCoverGoesOnTheBasket()
        {
            Level(67);
            Do("drag RightLine 100 250", "wait 3");
            // Three seconds after RightLine is dragged, the ball must sit inside a 100 by 100 box
            // centred on (180, -300).
            Vector3 ball = Find<RectTransform>("Ball").position;
            Assert.InRange(ball.x, 130f, 230f);
            Assert.InRange(ball.y, -350f, -250f);
            Do("drag 0 -100 300 -100");
            AssertNotCleared(67);
            Do("drag 0 -100 120 -100");
            AssertCleared(67);
        }

        [Fact]
        public void Level68TurnTheTilesUntilThePipesCloseTheLoop()
        {
            Level(68);
            string[] tiles = { "Tile00", "Tile10", "Tile01", "Tile11" };
            foreach (string tile in tiles)
            {
                // Turn each tile to a quarter short of its closing angle: the loop stays open.
                int turns = Mathf.RoundToInt(Find<RectTransform>(tile).GetChild(0).localEulerAngles.z / 90f);
                // Worked example: a pipe at 0 degrees gives turns 0 and (7 - 0) % 4 = 3 taps. At
                // 270 degrees, turns 3 gives 4 % 4 = 0 taps. A reading near 360 rounds to 4 and
                // gets 3 taps, the same as 0.
                for (int i = 0; i < (7 - turns) % 4; i++) Do("tap " + tile, "wait 0.3");
            }
            AssertNotCleared(68);
            // One more tap on every tile makes up the quarter each was left short.
            foreach (string tile in tiles) Do("tap " + tile, "wait 0.3");
            AssertCleared(68);
        }

        [Fact]
        public void Level69PiecesOntoTheirOwnLetters()
        {
            Level(69);
            Do("drag PieceO LetterE");
            AssertNotCleared(69);
            Do("drag PieceO LetterO", "drag PieceE LetterE");
            AssertCleared(69);
        }

        [Fact]
        public void Level70StarsIntoTheGoalThenCloseTheMask()
        {
            Level(70);
            Do("wait 9", "drag GoalMask 0 100", "drag Star1 100 350");
            AssertNotCleared(70);
            Do("drag Star1 GoalTrigger", "drag Star2 GoalTrigger", "drag Star3 GoalTrigger", "wait 1.5", "drag GoalMask 0 100");
            AssertCleared(70);
        }

        [Fact]
        public void Level71KeepTheBallBouncingToRaiseTheBlind()
        {
            Level(71);
            Do("wait 5", "tap TouchArea", "wait 0.1", "tap TouchArea", "wait 0.1", "tap TouchArea");
            AssertNotCleared(71);
            // Fourteen taps 0.667 s apart span about 9.3 s; the three quick taps before them did
            // not clear.
            for (int i = 0; i < 14; i++) Do("tap TouchArea", "wait 0.667");
            AssertCleared(71);
        }
    }
}
