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
        public void Level65HoldTheBallInTheGoalUntilItFillsTheScreen()
        {
            Level(65);
            Do("down 0 0 -350", "move 0 0 200", "wait 1.5", "up 0");
            AssertNotCleared(65);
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
            for (int i = 0; i < 30; i++) Do("move 0 250 -350", "move 0 -250 -350");
            Do("up 0");
            AssertCleared(66);
        }
    }
}
