/*
 * Builds LEVEL38: a meter frame, the Meter and a MeterButton go under root, and SolveData gets the
 * button and the meter before MainLogic takes it with pattern index 38.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL38's prefab: the button to hold and the 300-high meter above it, filling upwards.</summary>
    public static class Level38
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL38");
            Ui.Image("MeterFrame", root, 0f, 100f, 120f, 300f, GameConfig.BlankColor_0, false);
            Image meter = Ui.Image("Meter", root, 0f, -50f, 120f, 300f, GameConfig.ColorRed, false);
            // A pivot at the bottom centre fixes the meter's base at y -50, so growing its height
            // extends it upward only.
            meter.rectTransform.pivot = new Vector2(0.5f, 0f);
            var meterGroup = Ui.Add<LEVEL38.Meter>(meter);
            var button = Ui.Add<LEVEL38.MeterButton>(Ui.Image("MeterButton", root, 0f, -250f, 200f, 200f, GameConfig.BlankColor_4));
            var solve = Ui.Add<LEVEL38.SolveData>(root, "meterButton", button, "meterGroup", meterGroup);
            Ui.Add<LEVEL38.MainLogic>(root, "solveData", solve, "PatternIndex", 38);
            return root.gameObject;
        }
    }
}
