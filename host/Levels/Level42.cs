/*
 * Builds LEVEL42: three boxes made by the Box helper, with BoxIndex 2, 3 and 1 from left to right,
 * go under a BoxGroup, which SolveData receives and then MainLogic with pattern index 42.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL42's prefab: three grey boxes in a row; each holds a piece with as many marks as its turn (BoxIndex) and a second piece.</summary>
    public static class Level42
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL42");
            RectTransform group = Ui.Rect("BoxGroup", root, 0f, 0f, 660f, 200f);
            Box(group, "BoxLeft", -220f, 2);
            Box(group, "BoxMiddle", 0f, 3);
            Box(group, "BoxRight", 220f, 1);
            var boxGroup = Ui.Add<LEVEL42.BoxGroup>(group);
            var solve = Ui.Add<LEVEL42.SolveData>(root, "boxGroup", boxGroup);
            Ui.Add<LEVEL42.MainLogic>(root, "solveData", solve, "PatternIndex", 42);
            return root.gameObject;
        }

        static void Box(RectTransform group, string name, float x, int index)
        {
            Image box = Ui.Image(name, group, x, 0f, 180f, 180f, GameConfig.BlankColor_2);
            Image piece1 = Ui.Image("Piece1", box.transform, -40f, 40f, 70f, 70f, GameConfig.ColorRed, false);
            // There is one mark per turn, starting at -20 and stepping by 20, so the middle box's
            // three marks land at -20, 0 and 20.
            for (int i = 0; i < index; i++) Ui.Image("Mark", piece1.transform, -20f + 20f * i, 0f, 12f, 12f, GameConfig.ColorRed, false);
            Image piece2 = Ui.Image("Piece2", box.transform, 40f, -40f, 70f, 70f, GameConfig.ColorRed, false);
            // Each piece image gets its own Piece component, and Box is given both pieces along
            // with its index.
            Ui.Add<LEVEL42.Box>(box, "piece1", Ui.Add<LEVEL42.Piece>(piece1), "piece2", Ui.Add<LEVEL42.Piece>(piece2), "BoxIndex", index);
        }
    }
}
