/*
 * Builds LEVEL30: four shapes, each carrying its SHAPETYPE and wired for pointer-down, sit under a
 * ShapeGroup, which MainLogic receives together with pattern index 30.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LEVEL30;

namespace Host.Levels
{
    /// <summary>LEVEL30's prefab: four shapes in a 2 x 2 grid, each with a PointerDown EventTrigger.</summary>
    public static class Level30
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL30");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("ShapeGroup", root, 0f, 50f, 500f, 500f);
            // Offsets of ±130 put Circle top left, Triangle top right, Square bottom left and
            // Pentagon bottom right.
            Shape(group, "Circle", SHAPETYPE.CIRCLE, -130f, 130f);
            Shape(group, "Triangle", SHAPETYPE.TRIANGLE, 130f, 130f);
            Shape(group, "Square", SHAPETYPE.SQUARE, -130f, -130f);
            Shape(group, "Pentagon", SHAPETYPE.PENTAGON, 130f, -130f);
            var shapeGroup = Ui.Add<ShapeGroup>(group);
            Ui.Add<MainLogic>(root, "shapeGroup", shapeGroup, "PatternIndex", 30);
            return root.gameObject;
        }

        static void Shape(Transform parent, string name, SHAPETYPE type, float x, float y)
        {
            Image image = Ui.Image(name, parent, x, y, 200f, 200f, GameConfig.ColorRed);
            var shape = Ui.Add<Shape>(image, "shapeType", type);
            // Binds pointer-down on the image to the Shape component's PointerDown by name, so
            // renaming that method means changing this string too.
            Ui.On(image, EventTriggerType.PointerDown, shape, "PointerDown");
        }
    }
}
