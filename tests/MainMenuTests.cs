/*
 * Boots the menu scene through Play and checks four things: its opening animation, the level
 * picker, starting a game, and the info and leaderboard buttons. It reads positions, texts, the
 * active scene and printed output after set waits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void StartPlaysMusicSlidesTheLockerInThenRaisesTheBottomGroup()
        {
            Boot();
            Assert.Contains("[Audio] play menuMusic", Output);
            var locker = Find<RectTransform>("Locker");
            Assert.Equal(-1080f, locker.anchoredPosition.x);
            Do("wait 0.4");
            Assert.True(locker.anchoredPosition.x > -1080f);
            Do("wait 3");
            // After about 3.4 s the locker has come to rest at x -360, checked to one decimal.
            Assert.Equal(-360f, locker.anchoredPosition.x, 1);
            Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, Find<RectTransform>("Lock").localRotation), 1);
            Assert.Equal(0f, Find<RectTransform>("InfoButton").anchoredPosition.y, 1);
            Assert.Equal(0f, Find<RectTransform>("LevelSelect").anchoredPosition.y, 1);
        }

        [Fact]
        public void PickerStepsAndRepeatsWhileHeld()
        {
            // With best level 10 the picker opens on 11, one past the best.
            Boot(bestLevel: 10);
            Do("wait 3");
            Assert.Equal("11", Find<Text>("LevelText").text);
            Do("tap PrevButton");
            Assert.Equal("10", Find<Text>("LevelText").text);
            // Holding Prev for 0.45 s steps from 10 to 7, which is three steps counting the first
            // press.
            Do("down 0 PrevButton", "wait 0.45", "up 0");
            Assert.Equal(7, LevelController.Instance.SelectedLevel);
            Do("tap NextButton");
            Assert.Equal(8, LevelController.Instance.SelectedLevel);
        }

        [Theory]
        [InlineData(0, 1, 1, 1)]
        [InlineData(10, 11, 1, 10)]
        [InlineData(10, 1, 2, 11)]
        [InlineData(81, 81, 1, 80)]
        [InlineData(81, 1, 2, 81)]
        public void PickerWrapsAtTheBestLevelAndTheLastLevel(int best, int selected, int afterNext, int afterPrev)
        {
            Boot(best);
            Do("wait 3");
            LevelController.Instance.SelectedLevel = selected;
            Do("tap NextButton");
            Assert.Equal(afterNext, LevelController.Instance.SelectedLevel);
            LevelController.Instance.SelectedLevel = selected;
            Do("tap PrevButton");
            Assert.Equal(afterPrev, LevelController.Instance.SelectedLevel);
        }

        [Fact]
        public void StartGameTurnsTheLockSlidesTheLockerOutAndLoadsThePlayScene()
        {
            Boot();
            // One second after Start the lock has turned but the scene has not changed yet; it is
            // PlayScene 1.5 s later.
            Do("wait 3", "tap StartButton", "wait 1");
            Assert.NotEqual(0f, Find<RectTransform>("Lock").localEulerAngles.z, 0);
            Assert.Equal("MainScene", UnityEngine.Engine.ActiveScene);
            Do("wait 1.5");
            Assert.Equal("PlayScene", UnityEngine.Engine.ActiveScene);
        }

        [Fact]
        public void InfoShowsTheDialogAndLeaderboardSaysNoPlayerIsSignedIn()
        {
            Boot();
            Do("wait 3", "tap InfoButton", "wait 1");
            Assert.True(Active("Dialog"));
            Assert.StartsWith("Solve each puzzle", Find<Text>("DialogMessage").text);
            Do("tap OkButton", "wait 1");
            Assert.False(Active("Dialog"));
            Do("tap LeaderboardButton");
            Assert.Contains("no player is signed in", Output);
        }
    }
}
