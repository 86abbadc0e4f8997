using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL48's prefab: a 700 x 700 board (its guides), the dot (collider named "Dot"), the box you drag, the box that mirrors it (its collider is its only touch, off until it sits on the dot) and the blind at its placed spot over the board.</summary>
    public static class Level48
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL48");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            Image dot = Ui.Image("Dot", root, 0f, 200f, 60f, 60f, GameConfig.BlankColor_4, false);
            Ui.Add<CircleCollider2D>(dot, "radius", 30f);
            Image staticImage = Ui.Image("StaticBox", root, 150f, 0f, 120f, 120f, GameConfig.ColorBlue, false);
            Ui.Image("Corner", staticImage.transform, 40f, 40f, 30f, 30f, GameConfig.BlankColor_4, false);
            Ui.Add<BoxCollider2D>(staticImage, "size", new Vector2(120f, 120f));
            var dragBox = Ui.Add<LEVEL48.DragBox>(Ui.Image("DragBox", root, -150f, -100f, 120f, 120f, GameConfig.ColorRed));
            var blind = Ui.Add<LEVEL48.Blind>(Ui.Image("Blind", root, 0f, 0f, 700f, 700f, GameConfig.ColorBlue, false));
            var solve = Ui.Add<LEVEL48.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "targetDot", dot.gameObject,
                "staticBox", Ui.Add<LEVEL48.StaticBox>(staticImage), "dragBox", dragBox, "blind", blind);
            Ui.Add<LEVEL48.MainLogic>(root, "solveData", solve, "PatternIndex", 48);
            return root.gameObject;
        }
    }
}
