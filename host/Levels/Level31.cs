/*
 * Builds LEVEL31. For each of three target numbers it makes a column holding a five-slot number
 * wheel, a snap point and a touch strip, plus a pattern that shows the target as dots. Each
 * column's NumberGroup is passed to its Pattern. The patterns are collected in order into
 * SolveData alongside the guides, the background and the blind, and MainLogic gets the SolveData
 * with pattern index 31.
 */
using UnityEngine;
using UnityEngine.UI;
using LEVEL31;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL31's prefab: three target patterns (dots, two pieces each) above three number wheels
    /// (slots 1 to 5, top first, wheel at y 0 in its column), each with its SnapPoint collider over
    /// the top slot and a touch strip; the background that flashes and the blind that closes.
    /// </summary>
    public static class Level31
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL31");
            root.gameObject.AddComponent<Canvas>();
            Image background = Ui.Image("LevelBackground", root, 0f, 0f, 720f, 1280f, GameConfig.BlankColor, false);
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1000f);
            // One entry per column, so the array's length sets how many columns, wheels and
            // patterns are built.
            int[] targets = { 3, 5, 2 };
            var patterns = new Pattern[targets.Length];
            for (int i = 0; i < targets.Length; i++)
            {
                // Columns land at x -200, 0 and 200 for i 0, 1 and 2, and pattern i reads
                // targets[i], so the middle column's target is 5.
                float x = -200f + 200f * i;
                RectTransform column = Ui.Rect("Column" + (i + 1), solveRect, x, -200f, 120f, 400f);
                RectTransform wheel = Ui.Rect("NumberGroup", column, 0f, 0f, 120f, 400f);
                for (int n = 1; n <= 5; n++)
                    Ui.Add<NumberSlot>(Ui.Text("Slot" + n, wheel, 0f, 240f - 80f * n, 120f, 80f, "", Color.white), "Number", n);
                Image snap = Ui.Image("SnapPoint", column, 0f, 160f, 120f, 60f, GameConfig.BlankColor_1, false);
                // The collider matches the 120 x 60 snap image, which sits at y 160, the same
                // height as slot 1.
                snap.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(120f, 60f);
                var touch = Ui.Add<TouchEvent>(Ui.Image("Wheel" + (i + 1), column, 0f, 0f, 120f, 400f, Ui.Clear));
                var numberGroup = Ui.Add<NumberGroup>(wheel, "touchEvent", touch, "snapPoint", snap.rectTransform);
                RectTransform pattern = Ui.Rect("Pattern" + (i + 1), solveRect, x, 420f, 160f, 120f);
                // Draws the target as that many asterisks, for example five for the middle column.
                Ui.Text("Dots", pattern, 0f, 0f, 160f, 40f, new string('*', targets[i]), Color.white);
                RectTransform piece1 = Ui.Image("Piece1", pattern, -40f, -40f, 60f, 20f, GameConfig.ColorRed, false).rectTransform;
                RectTransform piece2 = Ui.Image("Piece2", pattern, 40f, -40f, 60f, 20f, GameConfig.ColorRed, false).rectTransform;
                var patternGroup = Ui.Add<PatternGroup>(pattern, "piece1", piece1, "piece2", piece2);
                patterns[i] = Ui.Add<Pattern>(pattern, "Number", targets[i], "numberGroup", numberGroup, "patternGroup", patternGroup);
            }
            Image blindImage = Ui.Image("Blind", root, 0f, 0f, 0f, 20f, Color.white, false);
            // The blind starts inactive, and SolveData is handed a reference to it below.
            blindImage.gameObject.SetActive(false);
            var blind = Ui.Add<Blind>(blindImage);
            var solve = Ui.Add<SolveData>(solveRect, "guideWidth", guideWidth, "guideHeight", guideHeight, "background", background,
                "blind", blind, "patternList", patterns);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 31);
            return root.gameObject;
        }
    }
}
