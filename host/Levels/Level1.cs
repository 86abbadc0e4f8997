/*
 * Builds the LEVEL1 prefab: a root with its own Canvas, two guide rects matching the board's size,
 * the board image and a red 100 px square carrying LEVEL1.Blind. The guides and the square go to
 * SolveData, which then goes to MainLogic with pattern index 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL1's prefab: a 700 x 700 board (its guides) and the square that grows by a seventh a tap.</summary>
    public static class Level1
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL1");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            Ui.Image("Board", root, 0f, 0f, 700f, 700f, GameConfig.BlankColor_0, false);
            var blind = Ui.Add<LEVEL1.Blind>(Ui.Image("Square", root, 0f, 0f, 100f, 100f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL1.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "blind", blind);
            // MainLogic is added after SolveData exists, so it can be handed that reference.
            Ui.Add<LEVEL1.MainLogic>(root, "solveData", solve, "PatternIndex", 1);
            return root.gameObject;
        }
    }
}
