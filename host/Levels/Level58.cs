/*
 * Builds the LEVEL58 prefab: a 640 px row at y -300 holding four 100 px shapes that alternate
 * square and triangle. Each shape gets a Shape component with its type and two snap colliders.
 * ShapeGroup is added once all shapes exist, then SolveData referencing it, then MainLogic with
 * pattern index 58.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL58's prefab: four shapes in a row, squares and triangles, each with a snap strip along
    /// its top and its bottom edge.
    /// </summary>
    public static class Level58
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL58");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("ShapeGroup", root, 0f, -300f, 640f, 100f);
            // Centres at -240, -80, 80 and 240 leave 60 px between the 100 px shapes.
            Shape("Square1", group, -240f, LEVEL58.SHAPETYPE.SQUARE, GameConfig.ColorBlue);
            Shape("Triangle1", group, -80f, LEVEL58.SHAPETYPE.TRIANGLE, GameConfig.ColorRed);
            Shape("Square2", group, 80f, LEVEL58.SHAPETYPE.SQUARE, GameConfig.ColorBlue);
            Shape("Triangle2", group, 240f, LEVEL58.SHAPETYPE.TRIANGLE, GameConfig.ColorRed);
            var shapes = Ui.Add<LEVEL58.ShapeGroup>(group);
            var solve = Ui.Add<LEVEL58.SolveData>(root, "shapeGroup", shapes);
            Ui.Add<LEVEL58.MainLogic>(root, "solveData", solve, "PatternIndex", 58);
            return root.gameObject;
        }

        static void Shape(string name, Transform group, float x, LEVEL58.SHAPETYPE type, Color color)
        {
            Image shape = Ui.Image(name, group, x, 0f, 100f, 100f, color);
            // Each strip is centred on an edge at y ±50 and is 20 px tall, so it reaches 10 px
            // inside the shape and 10 px beyond it.
            var top = Ui.Add<BoxCollider2D>(Ui.Rect("Snap_Top", shape.transform, 0f, 50f, 100f, 20f), "size", new Vector2(100f, 20f));
            var bottom = Ui.Add<BoxCollider2D>(Ui.Rect("Snap_Bottom", shape.transform, 0f, -50f, 100f, 20f), "size", new Vector2(100f, 20f));
            Ui.Add<LEVEL58.Shape>(shape, "shapeType", type, "topCollider", top, "bottomCollider", bottom);
        }
    }
}
