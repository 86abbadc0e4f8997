/*
 * Checks the level 1 hint panel by driving taps through Play's Do and reading back the hint text,
 * panel position, dialog text and HintManager.Instance.CurrentIndex. Each test loads level 1
 * first. Steps that open or move the panel end in a wait before anything is asserted.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class HintTests
    {
        [Fact]
        public void HintButtonShowsTheLevelsFirstHintAndClosesIt()
        {
            Level(1);
            Do("tap HintButton", "wait 0.5");
            Assert.Equal("Tap the square.", Find<Text>("HintText").text);
            // The third argument is the precision in decimal places, so the panel's y must round
            // to -490 at one decimal.
            Assert.Equal(-490f, Find<RectTransform>("HintPanel").anchoredPosition.y, 1);
            Do("tap HintButton", "wait 0.5");
            Assert.False(Active("HintPanel"));
        }

        [Fact]
        public void NextAsksToUnlockThenShowsItAndStopsAtTheEnds()
        {
            Level(1);
            Do("tap HintButton", "wait 0.5", "tap HintNextButton", "wait 0.6");
            Assert.Equal("Unlock the next hint?", Find<Text>("DialogMessage").text);
            Do("tap NoButton", "wait 0.6");
            Assert.Equal("Tap the square.", Find<Text>("HintText").text);
            Do("tap HintNextButton", "wait 0.6", "tap YesButton", "wait 1");
            Assert.Equal("Keep tapping until it fills the board.", Find<Text>("HintText").text);
            Do("tap HintNextButton", "wait 0.6");
            Assert.True(Active("OkGroup"));
            Assert.Equal("There are no more hints.", Find<Text>("DialogMessage").text);
            // Prev is tapped twice from the second hint. The first tap reaches hint 0, and the
            // second must leave CurrentIndex at 0 rather than going lower.
            Do("tap OkButton", "wait 0.6", "tap HintPrevButton", "tap HintPrevButton", "wait 0.5");
            Assert.Equal("Tap the square.", Find<Text>("HintText").text);
            Assert.Equal(0, HintManager.Instance.CurrentIndex);
        }

        [Fact]
        public void KoreanDevicesGetKoreanHints()
        {
            Level(1);
            // The language is set after Level(1) but before the panel opens, so passing shows the
            // hint language is read no earlier than that tap.
            Application.systemLanguage = SystemLanguage.Korean;
            Do("tap HintButton", "wait 0.5");
            Assert.Equal("사각형을 탭하세요.", Find<Text>("HintText").text);
        }
    }
}
