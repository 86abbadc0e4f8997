/*
 * Builds LEVEL34: a 600 x 900 shape area with two final points, the whole shape and two pieces
 * made by the Shape helper, a ShapeGroup holding the final points, and a blind. SolveData gets the
 * guides, the group and the blind, and MainLogic takes it with pattern index 34.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL34's prefab: the whole shape, its two halves (each with a collapse point) and the cover that closes the level.</summary>
    public static class Level34
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL34");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            RectTransform group = Ui.Rect("ShapeGroup", root, 0f, 0f, 600f, 900f);
            // The final points sit 150 either side of centre, and ShapeGroup receives them under
            // the names finalPoint1 and finalPoint2.
            RectTransform final1 = Ui.Rect("FinalPoint1", group, -150f, 0f, 10f, 10f);
            RectTransform final2 = Ui.Rect("FinalPoint2", group, 150f, 0f, 10f, 10f);
            // The whole shape passes null for its point name, so it gets no collapse point.
            Shape(group, "Whole", LEVEL34.SHAPETYPE.COMPLETE, 0f, 250f, 200f, null);
            Shape(group, "Piece1", LEVEL34.SHAPETYPE.PIECE_1, -180f, -250f, 100f, "CollapsePoint_1");
            Shape(group, "Piece2", LEVEL34.SHAPETYPE.PIECE_2, 180f, -250f, 100f, "CollapsePoint_2");
            var shapeGroup = Ui.Add<LEVEL34.ShapeGroup>(group, "finalPoint1", final1, "finalPoint2", final2);
            var blind = Ui.Add<LEVEL34.Blind>(Ui.Image("Blind", root, 0f, 0f, 0f, 0f, GameConfig.BlankColor_4, false));
            var solve = Ui.Add<LEVEL34.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "shapeGroup", shapeGroup, "blind", blind);
            Ui.Add<LEVEL34.MainLogic>(root, "solveData", solve, "PatternIndex", 34);
            return root.gameObject;
        }

        static void Shape(Transform group, string name, LEVEL34.SHAPETYPE type, float x, float y, float w, string point)
        {
            Image image = Ui.Image(name, group, x, y, w, 200f, GameConfig.BlankColor_3);
            GameObject collapse = null;
            // Only pieces get a collapse child, a 60 x 60 rect with a matching BoxCollider2D;
            // otherwise collapse stays null and is passed on as null.
            if (point != null)
            {
                collapse = Ui.Rect(point, image.transform, 0f, 0f, 60f, 60f).gameObject;
                collapse.AddComponent<BoxCollider2D>().size = new Vector2(60f, 60f);
            }
            // images is a one-element array holding the shape's own image.
            Ui.Add<LEVEL34.Shape>(image, "shapeType", type, "collapsePoint", collapse, "images", new[] { image });
        }
    }
}
