/*
 * Builds the LEVEL62 prefab: a red counter image with a Number text child. Its LEVEL62.NumberEvent
 * is handed to SolveData, and SolveData to MainLogic with pattern index 62.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL62's prefab: the counter button (its number) that counts up while held, to 100.</summary>
    public static class Level62
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL62");
            root.gameObject.AddComponent<Canvas>();
            Image counter = Ui.Image("Counter", root, 0f, 0f, 300f, 300f, GameConfig.ColorRed);
            // The text starts empty; nothing in this builder writes the count.
            Text number = Ui.Text("Number", counter.transform, 0f, 0f, 300f, 100f, "", Color.white);
            var numberEvent = Ui.Add<LEVEL62.NumberEvent>(counter, "numberText", number);
            var solve = Ui.Add<LEVEL62.SolveData>(root, "numberEvent", numberEvent);
            Ui.Add<LEVEL62.MainLogic>(root, "solveData", solve, "PatternIndex", 62);
            return root.gameObject;
        }
    }
}
