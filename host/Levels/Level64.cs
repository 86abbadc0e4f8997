/*
 * Builds the LEVEL64 prefab: a Dots row with a DotGroup and three dots made by Dot, and a Shapes
 * row with a ShapeGroup and three Shape images. SolveData links both groups, and MainLogic gets
 * pattern index 64.
 */
using UnityEngine;
using UnityEngine.UI;
using LEVEL64;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL64's prefab: three dots in a row (the outer two must hold a shape, the middle one stay
    /// empty) and three shapes below them to drag onto the dots.
    /// </summary>
    public static class Level64
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL64");
            root.gameObject.AddComponent<Canvas>();
            RectTransform dots = Ui.Rect("Dots", root, 0f, 100f, 600f, 200f);
            var dotGroup = dots.gameObject.AddComponent<DotGroup>();
            // The needed flag becomes IsNeedClear and also picks the colour: yellow for the outer
            // dots at -200 and 200, blank for the middle one.
            Dot(dots, -200f, true);
            Dot(dots, 0f, false);
            Dot(dots, 200f, true);
            RectTransform shapes = Ui.Rect("Shapes", root, 0f, -250f, 600f, 200f);
            var shapeGroup = shapes.gameObject.AddComponent<ShapeGroup>();
            Ui.Add<Shape>(Ui.Image("ShapeA", shapes, -150f, 0f, 120f, 120f, GameConfig.BaseColor));
            Ui.Add<Shape>(Ui.Image("ShapeB", shapes, 150f, 0f, 120f, 120f, GameConfig.BaseColor));
            // ShapeC is created last but sits at x = 0, between A at -150 and B at 150.
            Ui.Add<Shape>(Ui.Image("ShapeC", shapes, 0f, 0f, 120f, 120f, GameConfig.BaseColor));
            var solve = Ui.Add<SolveData>(root, "shapeGroup", shapeGroup, "dotGroup", dotGroup);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 64);
            return root.gameObject;
        }

        static void Dot(Transform parent, float x, bool needed)
        {
            Image image = Ui.Image("Inner_Dot", parent, x, 0f, 80f, 80f, needed ? GameConfig.ColorYellow : GameConfig.BlankColor_3, false);
            // The collider matches the 80 x 80 image.
            image.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(80f, 80f);
            image.gameObject.AddComponent<Dot>().IsNeedClear = needed;
        }
    }
}
