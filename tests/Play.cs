using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the game through the host with fresh saved state and plays it with the host's touch
    /// commands; what the game prints is kept for asserts.
    /// </summary>
    public static class Play
    {
        static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".txt");
        static StringWriter output;

        public static string Output => output.ToString();

        /// <summary>A new start of the host, with the best level already cleared as given.</summary>
        public static void Boot(int bestLevel = 0)
        {
            output = new StringWriter();
            Console.SetOut(output);
            PlayerPrefs.FilePath = prefs;
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            if (bestLevel > 0) PlayerPrefs.SetInt("BestLevel", bestLevel);
            Application.systemLanguage = SystemLanguage.English;
            Program.Boot();
        }

        /// <summary>Boots, picks level n, starts it from the menu and waits until it is on screen.</summary>
        public static void Level(int n)
        {
            Boot(n - 1);
            LevelController.Instance.SelectedLevel = n;
            Do("wait 2", "tap StartButton", "wait 5");
            Assert.Equal("PlayScene", Engine.ActiveScene);
        }

        public static void Do(params string[] commands)
        {
            foreach (string c in commands) Commands.Run(c);
        }

        public static bool Active(string name) => Engine.ActiveObjects().Exists(go => go.name == name);

        public static T Find<T>(string name) where T : Component =>
            Engine.ActiveObjects().Find(go => go.name == name).GetComponent<T>();

        /// <summary>Waits for the clear and checks what the game recorded.</summary>
        public static void AssertCleared(int n)
        {
            Do("wait 6");
            Assert.Contains("Level " + n + " Clear!", Output);
            Assert.Equal(n, LevelController.Instance.GetBestLevel());
            Assert.True(Active("LevelClear"));
        }

        public static void AssertNotCleared(int n)
        {
            Do("wait 3");
            Assert.DoesNotContain("Level " + n + " Clear!", Output);
            Assert.Equal(n - 1, LevelController.Instance.GetBestLevel());
        }
    }
}
