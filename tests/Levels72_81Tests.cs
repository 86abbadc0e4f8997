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
            Do("drag Triangle 0 -250", "drag Square SquareSlot", "drag Triangle TriangleSlot", "wait 4");
            AssertCleared(72);
        }

        [Fact]
        public void Level73AnExtraSquareDoesNotClearTheExactPatternDoes()
        {
            Level(73);
            Do("tap R00", "tap R11", "tap R02", "tap R21");
            AssertNotCleared(73);
            Do("tap R02");
            AssertCleared(73);
        }

        [Fact]
        public void Level74OneShapeInTheBasketDoesNotClearBothTogetherDo()
        {
            Level(74);
            Do("down 0 Ball", "move 0 -100 0", "move 0 -40 -250");
            AssertNotCleared(74);
            Do("down 1 Box", "move 1 100 0", "move 1 40 -250", "up 0", "up 1");
            AssertCleared(74);
        }
    }
}
