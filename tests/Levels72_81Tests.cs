/*
 * Plays levels 72 to 81. Each test first sends a near miss, such as swapped shapes, an extra tap,
 * a short path or one pipe left off, and checks that nothing clears. It then finishes the puzzle
 * and checks the clear. Shared helpers read a pipe's angle to count the taps it needs, and drive
 * the digit wheels with vertical drags.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Levels72_81Tests
    {
        [Fact]
        public void Level72SwappedShapesDoNotClearMatchingSlotsDo()
        {
            Level(72);
            Do("drag Triangle SquareSlot", "drag Square TriangleSlot");
            AssertNotCleared(72);
            // Triangle is first dragged off to (0, -250) so that SquareSlot is free for Square.
            Do("drag Triangle 0 -250", "drag Square SquareSlot", "drag Triangle TriangleSlot", "wait 4");
            AssertCleared(72);
        }

        [Fact]
        public void Level73AnExtraSquareDoesNotClearTheExactPatternDoes()
        {
            Level(73);
            Do("tap R00", "tap R11", "tap R02", "tap R21");
            AssertNotCleared(73);
            // R02 was already tapped once above; this second tap on it is what clears.
            Do("tap R02");
            AssertCleared(73);
        }

        [Fact]
        public void Level74OneShapeDroppedInTheBasketDoesNotClearBothDo()
        {
            Level(74);
            Do("drag Ball 0 -200");
            AssertNotCleared(74);
            Do("drag Box 0 -200");
            AssertCleared(74);
        }

        /// <summary>Taps a pipe tile needs to stand as drawn, read off its pipe's turn on screen.</summary>
        static int Turns(string slot)
        {
            // The double modulo keeps the quarter in 0 to 3 for any rounded value. For z 270 it
            // gives 3, so 1 tap is returned. A z near 360 rounds to 4, gives 0, and returns 0
            // taps.
            int quarter = (Mathf.RoundToInt(Find<RectTransform>("Pipe" + slot).localEulerAngles.z / 90f) % 4 + 4) % 4;
            return (4 - quarter) % 4;
        }

        static void Turn(string slot, int taps)
        {
            for (int i = 0; i < taps; i++) Do("tap Tile" + slot, "wait 0.3");
        }

        /// <summary>Every tile but the first set right, the first left off: no clear; then the first set right.</summary>
        static void PlayPipes(int level, params string[] slots)
        {
            Level(level);
            // If the first tile already needs no taps it gets one, so the board is not complete
            // before AssertNotCleared; otherwise it is left as dealt. The last Turn relies on each
            // tap lowering Turns by one. Slots must not be empty.
            if (Turns(slots[0]) == 0) Turn(slots[0], 1);
            for (int i = 1; i < slots.Length; i++) Turn(slots[i], Turns(slots[i]));
            AssertNotCleared(level);
            Turn(slots[0], Turns(slots[0]));
            AssertCleared(level);
        }

        [Fact]
        public void Level75OneTileTurnedWrongDoesNotClearAllJoinedDo() => PlayPipes(75, "00", "10", "01", "11");

        [Fact]
        public void Level80OneTileTurnedWrongDoesNotClearAllJoinedDo() => PlayPipes(80, "00", "10", "20", "01", "11", "21");

        /// <summary>Rolls the wheel at x by that many digits (up brings the higher ones onto the snap point).</summary>
        static void Roll(int x, int digits)
        {
            // The pointer first moves 20 units in the roll's direction, then 100 units per digit.
            // Roll(100, 6) goes 150 to 170 to 770, and Roll(100, -1) goes 150 to 130 to 30. With 0
            // digits it goes to 130 and stops there.
            int start = 150 + (digits > 0 ? 20 : -20);
            Do("down 0 " + x + " 150", "move 0 " + x + " " + start, "move 0 " + x + " " + (start + digits * 100), "up 0", "wait 0.5");
        }

        [Fact]
        public void Level76AWrongDigitDoesNotClearTheClueDoes()
        {
            Level(76);
            Roll(-100, 2);
            Roll(100, 6);
            AssertNotCleared(76);
            // The net rolls are left 2 and right 6 - 1 = 5.
            Roll(100, -1);
            AssertCleared(76);
        }

        [Fact]
        public void Level77TheClueAsShownDoesNotClearItsDigitsSwappedDo()
        {
            Level(77);
            Roll(-100, 7);
            Roll(100, 4);
            AssertNotCleared(77);
            // The net rolls become left 7 - 3 = 4 and right 4 + 3 = 7, the first pair swapped.
            Roll(-100, -3);
            Roll(100, 3);
            AssertCleared(77);
        }

        [Fact]
        public void Level78ClocksOnOtherBasesDoNotClearEachOnItsOwnDoes()
        {
            Level(78);
            Do("drag Clock3 Base1", "drag Clock1 Base3", "drag Clock2 Base2");
            AssertNotCleared(78);
            // Clock3 is first moved aside to y -450 so that Base1 is free for Clock1.
            Do("drag Clock3 0 -450", "drag Clock1 Base1", "drag Clock3 Base3");
            AssertCleared(78);
        }

        [Fact]
        public void Level79ThreeStackedPiecesDoNotClearAllFourDo()
        {
            Level(79);
            Do("drag Piece2 Piece1", "drag Piece3 Piece1");
            AssertNotCleared(79);
            Do("drag Piece4 Piece1");
            AssertCleared(79);
        }

        [Fact]
        public void Level81APathShortOfEveryCircleDoesNotClearTheWholePathDoes()
        {
            Level(81);
            Do("down 0 Cell00", "move 0 Cell10", "move 0 Cell20", "move 0 Cell21", "up 0");
            AssertNotCleared(81);
            // The second stroke starts on Cell21, where the first one ended.
            Do("down 0 Cell21", "move 0 Cell11", "move 0 Cell01", "move 0 Cell02", "move 0 Cell12", "move 0 Cell22", "up 0");
            AssertCleared(81);
        }
    }
}
