/*
 * Checks the options panel, the dialog and the store flow inside the play scene. Most tests open
 * options from level 1, then read colors, positions, active objects and printed output. One test
 * restarts the host without clearing saved state to show that the switch settings persist. Others
 * call Dialog and IAPController directly to drive every dialog type, the spinner timeout and a
 * paid store answer.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Options is opened from a running level, so level 1 is loaded first.
        /// </summary>
        static void OpenOptions()
        {
            Level(1);
            Do("tap OptionButton", "wait 1");
        }

        [Fact]
        public void OptionsDimsSlidesUpShowsTheSwitchesAndCloses()
        {
            OpenOptions();
            Assert.Equal(200f / 255f, Find<Image>("OptionBackground").color.a, 2);
            Assert.Equal(0f, Find<RectTransform>("OptionContents").position.y, 1);
            // A switch token at x 50 shows the setting on; at -50 it shows it off.
            Assert.Equal(50f, Find<RectTransform>("MusicSwitchToken").anchoredPosition.x, 1);
            Do("tap OptionCloseButton", "wait 0.4");
            // 0.4 s after closing, the panel is still active; by 1.4 s it is gone.
            Assert.True(Active("Options"));
            Do("wait 1");
            Assert.False(Active("Options"));
        }

        [Fact]
        public void MusicAndSoundSwitchesAreKeptOnANewStart()
        {
            OpenOptions();
            Do("tap MusicSwitch");
            Assert.Contains("[Audio] stop menuMusic", Output);
            Do("tap SoundSwitch", "wait 1");
            // Only output written after this point is searched, so click sounds from the earlier
            // taps do not count against the sound switch.
            int shared = Output.Length;
            Do("tap ShareButton");
            Assert.DoesNotContain("sound buttonClip", Output.Substring(shared));
            Assert.Equal(-50f, Find<RectTransform>("MusicSwitchToken").anchoredPosition.x, 1);

            // Program.Boot is called directly rather than Play.Boot, which would delete the saved
            // prefs; the captured output also carries over.
            Program.Boot();
            Do("wait 3");
            Assert.False(AudioManager().IsEnableMusic());
            Assert.False(AudioManager().IsEnableSound());
            LevelController.Instance.SelectedLevel = 1;
            Do("tap StartButton", "wait 5", "tap OptionButton", "wait 1");
            Assert.Equal(-50f, Find<RectTransform>("SoundSwitchToken").anchoredPosition.x, 1);
            // As above, only the line logged by this tap is checked.
            int before = Output.Length;
            Do("tap MusicSwitch");
            Assert.Contains("[Audio] play menuMusic", Output.Substring(before));
        }

        static BraviDex.AudioManager AudioManager() => BraviDex.AudioManager.Instance;

        [Fact]
        public void ShareReportsTheTextWithTheLinkAndRateOpensIt()
        {
            OpenOptions();
            Do("tap ShareButton", "tap RateButton");
            // Rate must open the same link that Share reports.
            Assert.Contains("[Share] Can you solve all 81 puzzles? Try this game! http://link.example/solvegame", Output);
            Assert.Contains("[OpenURL] http://link.example/solvegame", Output);
        }

        [Fact]
        public void ResetAsksAndYesGoesToTheMenuWithNoLevelCleared()
        {
            Level(5);
            Do("tap OptionButton", "wait 1", "tap ResetButton", "wait 1");
            Assert.True(Active("YesNoGroup"));
            Assert.StartsWith("Reset all progress?", Find<Text>("DialogMessage").text);
            Do("tap NoButton", "wait 1");
            Assert.False(Active("Dialog"));
            // Level(5) boots with best level 4, and No leaves it there.
            Assert.Equal(4, LevelController.Instance.GetBestLevel());
            Do("tap OptionButton", "wait 1", "tap ResetButton", "wait 1", "tap YesButton", "wait 2");
            Assert.Equal("MainScene", Engine.ActiveScene);
            Assert.Equal(0, LevelController.Instance.GetBestLevel());
            // With best level 0, Next and Prev cannot move the picker off level 1.
            Do("wait 3", "tap NextButton", "tap NextButton", "tap PrevButton");
            Assert.Equal("1", Find<Text>("LevelText").text);
        }

        [Fact]
        public void RemoveAdsAndRestoreShowTheSpinnerThenTheUnpaidAnswer()
        {
            OpenOptions();
            Do("tap RemoveAdButton", "wait 0.5");
            Assert.True(Active("SpinnerGroup"));
            Assert.Equal("Connecting to the store...", Find<Text>("DialogMessage").text);
            Do("wait 2");
            // The spinner is replaced by the OK group within 2.5 s of the tap.
            Assert.True(Active("OkGroup"));
            Assert.Equal("Nothing was bought.", Find<Text>("DialogMessage").text);
            Do("tap OkButton", "wait 1", "tap OptionButton", "wait 1", "tap RestoreButton", "wait 2.5");
            Assert.Equal("There was nothing to restore.", Find<Text>("DialogMessage").text);
            Assert.False(IAPController.Instance.IsRemoveAds());
        }

        [Fact]
        public void OnlyAPaidAnswerStopsTheAds()
        {
            OpenOptions();
            // The store's answer is set to paid before the purchase tap.
            IAPController.Instance.AnswerPaidForTest(true);
            Do("tap RemoveAdButton", "wait 2.5");
            Assert.Equal("Ads are removed. Thank you!", Find<Text>("DialogMessage").text);
            Do("tap OkButton", "wait 1");
            for (int i = 0; i < 6; i++) Do("tap Square");
            AssertCleared(1);
            // The unpaid clear in PlaySceneTests logs a banner; here no ad line appears at all.
            Assert.DoesNotContain("[Ads]", Output);
        }

        [Fact]
        public void DialogShowsOneGroupPerTypeAndCallsBackAfterClosing()
        {
            Level(1);
            var dialog = PlayDialog();
            var groups = new[] { "YesNoGroup", "OkCancelGroup", "CloseGroup", "OkGroup", "SpinnerGroup" };
            for (int type = 0; type < groups.Length; type++)
            {
                // The int is cast to DIALOGTYPE, so this relies on the enum's first five values
                // following the order of groups.
                dialog.ShowDialog((DIALOGTYPE)type, "message");
                Do("wait 0.6");
                for (int g = 0; g < groups.Length; g++) Assert.Equal(g == type, Active(groups[g]));
            }
            bool called = false;
            dialog.ShowDialog(DIALOGTYPE.YESNO, "message", () => called = true);
            Do("wait 0.6", "tap YesButton");
            // Right after the tap the callback has not run yet; it has run once the closing wait
            // has passed.
            Assert.False(called);
            Do("wait 0.6");
            Assert.True(called);
            Assert.False(Active("Dialog"));
        }

        /// <summary>
        /// The true argument lets an inactive Dialog be found as well.
        /// </summary>
        static Dialog PlayDialog() => Find<Transform>("PlayCanvas").GetComponentInChildren<Dialog>(true);

        [Fact]
        public void SpinnerClosesItselfAfterTenSecondsUnlessADialogReplacesIt()
        {
            Level(1);
            PlayDialog().ShowDialog(DIALOGTYPE.SPINNER, "wait");
            // The spinner is still open at 9.5 s and gone by 10.7 s.
            Do("wait 9.5");
            Assert.True(Active("Dialog"));
            Do("wait 1.2");
            Assert.False(Active("Dialog"));
            PlayDialog().ShowDialog(DIALOGTYPE.SPINNER, "wait");
            Do("wait 5");
            PlayDialog().ShowDialog(DIALOGTYPE.OK, "done");
            Do("wait 6");
            // Eleven seconds after the second spinner opened, the OK dialog that replaced it is
            // still up, so that spinner's timeout did not close it.
            Assert.True(Active("OkGroup"));
        }
    }
}
