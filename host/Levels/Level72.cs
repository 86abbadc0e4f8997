/*
 * Builds the LEVEL72 prefab: a beam with a BalanceGroup, two slots made by Slot, a triangle and a
 * square Shape, and the blind. SolveData holds the slot and shape lists before MainLogic gets
 * pattern index 72.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL72's prefab: a balance beam with a triangle and a square slot, the two shapes below, and the blind.</summary>
    public static class Level72
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL72");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            Image beam = Ui.Image("BalanceGroup", root, 0f, 100f, 600f, 20f, GameConfig.BlankColor_3, false);
            var balance = Ui.Add<LEVEL72.BalanceGroup>(beam);
            // The triangle slot is at x = -200 and the square slot at x = 200, each 60 above the
            // beam's centre.
            var triangleSlot = Slot("TriangleSlot", beam.transform, -200f, LEVEL72.SNAPTYPE.TRIANGLE);
            var squareSlot = Slot("SquareSlot", beam.transform, 200f, LEVEL72.SNAPTYPE.SQUARE);
            // Each shape's SHAPETYPE matches the SNAPTYPE of the slot on its side: the triangle
            // starts left at -150, the square right at 150.
            var triangle = Ui.Add<LEVEL72.Shape>(Ui.Image("Triangle", root, -150f, -250f, 80f, 80f, GameConfig.ColorYellow), "shape", LEVEL72.SHAPETYPE.TRIANGLE);
            var square = Ui.Add<LEVEL72.Shape>(Ui.Image("Square", root, 150f, -250f, 80f, 80f, GameConfig.ColorBlue), "shape", LEVEL72.SHAPETYPE.SQUARE);
            // Created after the beam and shapes, so as a later sibling it draws over them; it
            // covers the whole 700 x 700 guide area.
            var blind = Ui.Add<LEVEL72.Blind>(Ui.Image("Blind", root, 0f, 0f, 700f, 700f, GameConfig.BlankColor_1));
            // Both lists keep the same order, triangle first and then square.
            var solve = Ui.Add<LEVEL72.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "balanceGroup", balance, "blind", blind,
                "snapPointList", new[] { triangleSlot, squareSlot }, "shapeList", new[] { triangle, square });
            Ui.Add<LEVEL72.MainLogic>(root, "solveData", solve, "PatternIndex", 72);
            return root.gameObject;
        }

        /// <summary>A slot on the beam: the marker a player sees and, on it, the collider named SnapPoint the shapes look for.</summary>
        static LEVEL72.SnapPoint Slot(string name, Transform beam, float x, LEVEL72.SNAPTYPE type)
        {
            Image marker = Ui.Image(name, beam, x, 60f, 100f, 100f, GameConfig.BlankColor_2, false);
            RectTransform point = Ui.Rect("SnapPoint", marker.transform, 0f, 0f, 100f, 100f);
            // The 100 x 100 collider covers the whole marker.
            Ui.Add<BoxCollider2D>(point, "size", new Vector2(100f, 100f));
            return Ui.Add<LEVEL72.SnapPoint>(point, "snap", type);
        }
    }
}
