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
    }
}
