using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL14's prefab: a draggable icon lying over the level's own restart button, which the scene wired to HandleGUI.HandleRestart.</summary>
    public static class Level14
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL14");
            root.gameObject.AddComponent<Canvas>();
            var handle = root.gameObject.AddComponent<LEVEL14.HandleGUI>();
            Ui.Button("LevelRestartButton", root, 0f, -100f, 120f, 120f, handle, "HandleRestart");
            var icon = Ui.Add<LEVEL14.MainIcon>(Ui.Image("Icon", root, 0f, -50f, 300f, 300f, GameConfig.ColorBlue));
            var solve = Ui.Add<LEVEL14.SolveData>(root, "mainIcon", icon);
            Ui.Set(handle, "solveData", solve);
            Ui.Add<LEVEL14.MainLogic>(root, "solveData", solve, "PatternIndex", 14);
            return root.gameObject;
        }
    }
}
