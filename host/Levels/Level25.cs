/*
 * Builds five bars, each carrying a token at its own height, lets a HorizontalLayoutGroup space
 * them, and adds a fill band that starts at zero width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL25's prefab: five 96 x 700 bars in a row (HorizontalLayoutGroup), each with a token at its
    /// own height, and the fill band (pivot on its left edge, x scale 0) over the row.
    /// </summary>
    public static class Level25
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL25");
            RectTransform guideWidth = Ui.Rect("SizeGuideWidth", root, 0f, 0f, 480f, 10f);
            RectTransform guideHeight = Ui.Rect("SizeGuideHeight", root, 0f, 0f, 10f, 700f);
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 500f, 700f);
            // One bar per entry; each value is that bar's token y.
            float[] heights = { 150f, -200f, 50f, -100f, 250f };
            for (int i = 0; i < heights.Length; i++)
            {
                Image bar = Ui.Image("Bar" + i, solveRect, 0f, 0f, 96f, 700f, GameConfig.BlankColor_0);
                Ui.Add<LEVEL25.BarGroup>(bar);
                Ui.Add<LEVEL25.BlankToken>(Ui.Image("Token" + i, bar.transform, 0f, heights[i], 96f, 100f, GameConfig.ColorRed));
            }
            // Five 96 px bars with 5 px spacing take 5 * 96 + 4 * 5 = 500 px, the width of
            // SolveData; the layout group, not the bars' own x of 0, sets their places.
            solveRect.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 5f;
            Image fill = Ui.Image("FillToken", root, -240f, 0f, 480f, 100f, Color.white, false);
            // With the pivot on the left edge at x = -240, scaling x from 0 to 1 grows the band
            // rightward to x = 240, matching the 480 px width guide.
            fill.rectTransform.pivot = new Vector2(0f, 0.5f);
            fill.rectTransform.localScale = new Vector3(0f, 1f, 1f);
            var fillToken = Ui.Add<LEVEL25.FillToken>(fill);
            var solve = Ui.Add<LEVEL25.SolveData>(solveRect, "fillToken", fillToken, "sizeGuideWidth", guideWidth,
                "sizeGuideHeight", guideHeight, "snapSensitivity", 20f);
            // MainLogic receives the fill both as its GameObject here and, through SolveData, as
            // its FillToken component.
            Ui.Add<LEVEL25.MainLogic>(root, "solveData", solve, "fillToken", fill.gameObject, "PatternIndex", 25);
            return root.gameObject;
        }
    }
}
