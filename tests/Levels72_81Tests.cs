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
    }
}
