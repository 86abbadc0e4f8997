using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL53's prefab: a car body with a strip under it where tyres fit, two empty tyres and two
    /// wheels. Every piece takes touches through its 2D collider (the level switches them off).
    /// </summary>
    public static class Level53
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL53");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1000f);
            Image bodyImage = Piece("Body", root, 0f, 100f, 300f, 120f, GameConfig.ColorBlue);
            Piece("BodyCollapse", bodyImage.transform, 0f, -60f, 300f, 20f, GameConfig.BlankColor_2);
            var body = Ui.Add<LEVEL53.Body>(bodyImage);
            var tire1 = Tire("Tire1", root, -200f);
            var tire2 = Tire("Tire2", root, 200f);
            var wheel1 = Ui.Add<LEVEL53.Wheel>(Piece("Wheel1", root, -100f, -400f, 60f, 60f, GameConfig.ColorRed));
            var wheel2 = Ui.Add<LEVEL53.Wheel>(Piece("Wheel2", root, 100f, -400f, 60f, 60f, GameConfig.ColorRed));
            var solve = Ui.Add<LEVEL53.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "body", body, "tire1", tire1, "tire2", tire2, "wheel1", wheel1, "wheel2", wheel2);
            Ui.Add<LEVEL53.MainLogic>(root, "solveData", solve, "PatternIndex", 53);
            return root.gameObject;
        }

        /// <summary>An image that is hit through its box collider only.</summary>
        static Image Piece(string name, Transform parent, float x, float y, float w, float h, Color color)
        {
            Image image = Ui.Image(name, parent, x, y, w, h, color, false);
            Ui.Add<BoxCollider2D>(image, "size", new Vector2(w, h));
            return image;
        }

        static LEVEL53.Tire Tire(string name, Transform root, float x)
        {
            Image tire = Piece(name, root, x, -250f, 100f, 100f, GameConfig.BlankColor_4);
            GameObject hole = Piece("TireCollapse", tire.transform, 0f, 0f, 40f, 40f, GameConfig.BlankColor).gameObject;
            return Ui.Add<LEVEL53.Tire>(tire, "collapsePoint", hole);
        }
    }
}
