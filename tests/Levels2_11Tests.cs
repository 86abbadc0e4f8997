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
            Do("drag -200 300 -200 100");
            AssertNotCleared(2);
            Do("drag -200 300 -200 -300");
            AssertCleared(2);
        }

        [Fact]
        public void Level3TappingTheXClears()
        {
            Level(3);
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
    }
}
