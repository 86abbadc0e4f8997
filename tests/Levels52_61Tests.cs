/*
 * Plays levels 52 to 61 with input lines sent through Do, each test pairing an attempt that must
 * not clear with the solving one. Positions in drags and touches are given as points or as named
 * objects. Level 54 records Output's length to check that input after the clear does not play the
 * clear sound again. Level 59 has a second test for rotations just short of a full turn.
 */
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels52_61Tests
    {
        [Fact]
        public void Level52BoxGoesRoundTheBarrierOffScreen()
        {
            Level(52);
            Do("drag 0 -300 0 100");
            AssertNotCleared(52);
            // The box goes left to x -460, up past the barrier, then right along y 300. The direct
            // drag to (0, 100) failed.
            Do("drag 0 -300 -460 -300", "drag -300 -300 -300 60", "drag -300 300 160 300");
            AssertCleared(52);
        }

        [Fact]
        public void Level53WheelsInTyresTyresUnderTheBodyThenSwipe()
        {
            Level(53);
            Do("drag Tire1 -100 40", "drag Tire2 100 40", "drag 0 130 150 130");
            AssertNotCleared(53);
            // Each wheel is dropped into its tyre and each tyre tapped before the same swipe that
            // failed earlier.
            Do("drag Wheel1 Tire1", "drag Wheel2 Tire2", "tap Tire1", "tap Tire2", "drag 0 130 150 130");
            AssertCleared(53);
        }

        [Fact]
        public void Level54RingsTurnedToAnAcceptedAngle()
        {
            Level(54);
            // The left ring is seated upright, then turned away again.
            Do("drag -220 80 -140 0", "drag -220 80 -163 57", "drag -57 57 57 57", "drag 220 80 277 57");
            AssertNotCleared(54);
            Assert.DoesNotContain("levelClearClip", Output);
            Do("drag -220 80 -277 57");
            // The tap on Ring2 after the clear must not log levelClearClip a second time.
            int cleared = Output.Length;
            Do("tap Ring2");
            Assert.DoesNotContain("levelClearClip", Output.Substring(cleared));
            AssertCleared(54);
        }

        [Fact]
        public void Level55SquaresTappedInOrder()
        {
            Level(55);
            Do("tap TopLeft", "tap BottomRight", "tap BottomLeft");
            AssertNotCleared(55);
            Do("tap BottomRight", "tap TopLeft", "tap BottomLeft");
            AssertCleared(55);
        }

        [Fact]
        public void Level56DigitsOfTheLevelNumberDroppedOnTheGoal()
        {
            Level(56);
            Do("drag Tile5 Goal", "drag Tile3 Goal");
            AssertNotCleared(56);
            // Tile5 then Tile6 on Goal clears; Tile5 then Tile3 did not.
            Do("drag Tile5 Goal", "drag Tile6 Goal");
            AssertCleared(56);
        }

        [Fact]
        public void Level57PiecesFillTheGrid()
        {
            Level(57);
            Do("drag Single -55 255", "drag -205 -305 -55 145");
            AssertNotCleared(57);
            // The single piece is moved on to (55, 255) before the other piece is dropped again.
            Do("drag -55 255 55 255", "drag -205 -305 -55 145");
            AssertCleared(57);
        }

        [Fact]
        public void Level58FourShapesStacked()
        {
            Level(58);
            Do("drag Triangle1 -240 -200", "drag Square2 -240 -100");
            AssertNotCleared(58);
            Do("drag Triangle2 -240 0");
            AssertCleared(58);
        }

        [Fact]
        public void Level59BoxesAlignedWhileTheSmallOneIsHeldThenPinched()
        {
            Level(59);
            Do("drag 160 0 139 80", "down 0 -320 0", "down 1 320 0", "move 0 -50 0", "move 1 50 0", "up 0", "up 1");
            AssertNotCleared(59);
            // This is the same rotating drag as the first try, but with finger 1 holding SmallBox
            // and ending at (113, 113) instead of (139, 80).
            Do("down 1 SmallBox", "drag 160 0 113 113", "up 1");
            Do("down 0 -320 0", "down 1 320 0", "move 0 -50 0", "move 1 50 0", "up 0", "up 1");
            AssertCleared(59);
        }

        [Fact]
        public void Level59BoxesAlignJustShortOfAFullTurn()
        {
            Level(59);
            // The big box ends at 357 degrees and the small one at 358: both snap to 0.
            Do("down 1 SmallBox", "drag 160 0 103 -123", "up 1", "drag 160 0 136 85");
            Do("down 0 -320 0", "down 1 320 0", "move 0 -50 0", "move 1 50 0", "up 0", "up 1");
            AssertCleared(59);
        }

        [Fact]
        public void Level60BothBoxesHeldUntilTheBlindsClose()
        {
            Level(60);
            Do("drag RightBox 300 -250", "down 0 LeftBox", "down 1 RightBox", "wait 1", "up 1", "up 0");
            AssertNotCleared(60);
            // Both boxes are held 3.5 s, where 1 s failed. Finger 1 lifts before finger 0.
            Do("down 0 LeftBox", "down 1 RightBox", "wait 3.5", "up 1", "up 0");
            AssertCleared(60);
        }

        [Fact]
        public void Level61DotsLinkedInOrderThroughNeighbours()
        {
            Level(61);
            Do("down 0 -150 -100", "move 0 0 -100", "move 0 150 -100", "move 0 0 50", "move 0 150 50", "move 0 -150 50", "up 0");
            AssertNotCleared(61);
            // The solving path starts at (0, -100) and ends at (150, -100), passing the three dots
            // at y 50.
            Do("down 0 0 -100", "move 0 -150 50", "move 0 0 50", "move 0 150 50", "move 0 150 -100", "up 0");
            AssertCleared(61);
        }
    }
}
