using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL52's prefab: a box below a barrier line (the bottom area), the goal above it (the top area),
    /// both areas as wide as the screen, and a full-screen touch surface that drags the box.
    /// </summary>
    public static class Level52
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL52");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1000f);
            var top = Ui.Add<LEVEL52.AreaTrigger>(Area("TopArea", root, 250f));
            var bottom = Ui.Add<LEVEL52.AreaTrigger>(Area("BottomArea", root, -250f));
            Ui.Image("Barrier", root, 0f, 0f, 720f, 8f, GameConfig.BlankColor_3, false);
            Image goal = Ui.Image("GoalBox", root, 0f, 300f, 120f, 120f, GameConfig.BlankColor_2, false);
            Ui.Add<BoxCollider2D>(goal, "size", new Vector2(120f, 120f));
            Image boxImage = Ui.Image("MoveBox", root, 0f, -300f, 100f, 100f, GameConfig.ColorRed, false);
            Ui.Add<BoxCollider2D>(boxImage, "size", new Vector2(100f, 100f));
            Ui.Add<Rigidbody2D>(boxImage, "bodyType", RigidbodyType2D.Kinematic);
            var box = Ui.Add<LEVEL52.MoveBox>(boxImage);
            var touch = Ui.Add<LEVEL52.TouchEvent>(Ui.Image("TouchArea", root, 0f, 0f, 720f, 1280f, Ui.Clear));
            var solve = Ui.Add<LEVEL52.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "topTrigger", top, "bottomTrigger", bottom, "box", box, "touchEvent", touch);
            Ui.Add<LEVEL52.MainLogic>(root, "solveData", solve, "PatternIndex", 52);
            return root.gameObject;
        }

        /// <summary>A 500 px high trigger strip; the level widens it to the guide width.</summary>
        static RectTransform Area(string name, Transform root, float y)
        {
            RectTransform area = Ui.Image(name, root, 0f, y, 720f, 500f, GameConfig.BlankColor_0, false).rectTransform;
            Ui.Add<BoxCollider2D>(area, "size", new Vector2(1f, 500f), "isTrigger", true);
            return area;
        }
    }
}
