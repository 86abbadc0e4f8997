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
            Do("down 0 Counter", "wait 10", "up 0");
            AssertCleared(62);
        }

        [Fact]
        public void Level63CoverUsesEveryButtonOnce()
        {
            Level(63);
            Do("tap Cell00", "wait 1.5", "tap Cell10", "wait 1.5");
            AssertNotCleared(63);
            Do("tap Cell11", "wait 1.5", "tap Cell00", "wait 1.5", "tap Cell01", "wait 1.5", "tap Cell10");
            AssertCleared(63);
        }
    }
}
