/*
 * Plays level 1 and the frame around it: the loading cover, the clear overlay and its buttons,
 * best-level bookkeeping, restart, and the menu panel. Level 1 clears after six taps on Square,
 * which TapSquareSixTimes sends. Results are read from objects on screen, the active scene and
 * printed output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class PlaySceneTests
    {
        static void TapSquareSixTimes()
        {
            for (int i = 0; i < 6; i++) Do("tap Square");
        }

        [Fact]
        public void LoadingCoversTheScreenWhileTheLevelLoadsThenShowsTheHud()
        {
            Boot();
            // 2.6 s after Start the play scene is up, but the cover is opaque and the level
            // instance does not exist yet.
            Do("wait 2", "tap StartButton", "wait 2.6");
            Assert.Equal("PlayScene", Engine.ActiveScene);
            Assert.Equal(1f, Find<Image>("LoadingBackground").color.a, 2);
            Assert.False(Active("LEVEL1(Clone)"));
            Do("wait 1.5");
            Assert.True(Active("LEVEL1(Clone)"));
            Do("wait 2");
            Assert.Equal(0f, Find<Image>("LoadingBackground").color.a, 2);
            // Once faded, the cover no longer takes raycasts, so it cannot block taps.
            Assert.False(Find<Image>("LoadingBackground").raycastTarget);
            Assert.Equal("1", Find<Text>("HudLevel").text);
        }

        [Fact]
        public void SixTapsClearLevelOne()
        {
            Level(1);
            TapSquareSixTimes();
            AssertCleared(1);
            Assert.Contains("sound levelClearClip", Output);
            Assert.Contains("[Ads] banner", Output);
            Assert.DoesNotContain("[Ads] interstitial", Output);
            // After the clear the picker shows the next level, 2, and the level select sits 400
            // units lower.
            Assert.Equal(1f, Find<Image>("ClearMark").fillAmount, 2);
            Assert.Equal("2", Find<Text>("LevelText").text);
            Assert.Equal(-400f, Find<RectTransform>("LevelSelect").anchoredPosition.y, 1);
        }

        [Fact]
        public void FiveTapsDoNotClear()
        {
            Level(1);
            for (int i = 0; i < 5; i++) Do("tap Square");
            AssertNotCleared(1);
        }

        [Fact]
        public void ClearOverlayStartLoadsTheSelectedLevelAndExitGoesToTheMenuOnlyOnceShown()
        {
            Level(1);
            TapSquareSixTimes();
            // PrevButton moves the selection from 2 back to 1 before ClearStartButton loads it.
            Do("wait 6", "tap PrevButton", "tap ClearStartButton", "wait 3");
            Assert.Equal("PlayScene", Engine.ActiveScene);
            Do("wait 4");
            Assert.Equal("1", Find<Text>("HudLevel").text);
            TapSquareSixTimes();
            // A tap at (300, 80) 1.3 s after the second clear leaves the play scene as it is;
            // ClearExitButton, tapped two seconds later, goes to the menu.
            Do("wait 1.3", "tap 300 80", "wait 3");
            Assert.Equal("PlayScene", Engine.ActiveScene);
            Do("wait 2", "tap ClearExitButton", "wait 3");
            Assert.Equal("MainScene", Engine.ActiveScene);
        }

        [Fact]
        public void BestLevelOnlyRisesAndTheLastLevelStaysSelected()
        {
            Boot(bestLevel: 5);
            // Clearing a level below the best does not lower the best, but it selects the level
            // after the cleared one, so clearing 3 selects 4.
            LevelController.Instance.ClearLevel(3);
            Assert.Equal(5, LevelController.Instance.GetBestLevel());
            Assert.Equal(4, LevelController.Instance.SelectedLevel);
            // Clearing level 81 raises the best to 81 and keeps 81 selected instead of moving to a
            // next level.
            LevelController.Instance.ClearLevel(81);
            Assert.Equal(81, LevelController.Instance.GetBestLevel());
            Assert.Equal(81, LevelController.Instance.SelectedLevel);
        }

        [Fact]
        public void RestartBringsTheLevelBackFresh()
        {
            Level(1);
            // After two taps and a restart, Square is back at width 100 within 0.1 s.
            Do("tap Square", "tap Square", "tap RestartButton", "wait 0.1");
            Assert.Equal(100f, Find<RectTransform>("Square").sizeDelta.x);
            TapSquareSixTimes();
            AssertCleared(1);
        }

        [Fact]
        public void MenuOpensOptionsAndHintsAndExitsToTheMenu()
        {
            Level(1);
            Do("tap OptionButton", "wait 1");
            Assert.True(Find<Options>("Options").IsShowing);
            Do("tap OptionCloseButton", "wait 1", "tap HintButton", "wait 1");
            Assert.True(Find<HintPanel>("HintPanel").IsShowing);
            Do("tap ExitButton", "wait 1.5");
            Assert.Equal("MainScene", Engine.ActiveScene);
        }

        [Fact]
        public void DisabledMenuDoesNothing()
        {
            Level(1);
            // The flag is set directly on the MenuPanel component before any tap.
            Find<MenuPanel>("MenuPanel").IsDisabled = true;
            Do("tap OptionButton", "tap HintButton", "tap ExitButton", "wait 2");
            Assert.False(Active("Options"));
            Assert.False(Find<HintPanel>("HintPanel").IsShowing);
            Assert.Equal("PlayScene", Engine.ActiveScene);
        }
    }
}
