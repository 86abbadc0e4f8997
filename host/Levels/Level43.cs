/*
 * Builds LEVEL43: four static-bodied shapes, each tagged with the side of its notch, go under a
 * ShapeGroup, and SolveData gets that group and the background. Left and Right buttons are then
 * made to call SolveData's MatchLeft and MatchRight and are stored back on it, before MainLogic
 * takes it with pattern index 43.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL43's prefab: four blue shapes stacked top down, each with a notch on its side (Dir), held still until matched; Left and Right buttons below.</summary>
    public static class Level43
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL43");
            root.gameObject.AddComponent<Canvas>();
            Image background = Ui.Image("Background", root, 0f, 0f, 720f, 1280f, GameConfig.BlankColor, false);
            RectTransform group = Ui.Rect("ShapeGroup", root, 0f, 150f, 400f, 560f);
            LEVEL43.DIRTYPE[] dirs = { LEVEL43.DIRTYPE.LEFT, LEVEL43.DIRTYPE.RIGHT, LEVEL43.DIRTYPE.RIGHT, LEVEL43.DIRTYPE.LEFT };
            for (int i = 0; i < dirs.Length; i++)
            {
                // 210 - 140i stacks Shape1 to Shape4 at y 210, 70, -70 and -210.
                Image shape = Ui.Image("Shape" + (i + 1), group, 0f, 210f - 140f * i, 200f, 100f, GameConfig.ColorBlue, false);
                // The notch is centred 110 from the middle of the 200-wide shape, so it spans 100
                // to 120 from centre, just past the chosen edge.
                float side = dirs[i] == LEVEL43.DIRTYPE.LEFT ? -110f : 110f;
                Ui.Image("Notch", shape.transform, side, 0f, 20f, 40f, GameConfig.ColorBlue, false);
                Ui.Add<Rigidbody2D>(shape, "bodyType", RigidbodyType2D.Static);
                Ui.Add<LEVEL43.Shape>(shape, "Dir", dirs[i]);
            }
            var shapeGroup = Ui.Add<LEVEL43.ShapeGroup>(group);
            var solve = Ui.Add<LEVEL43.SolveData>(root, "shapeGroup", shapeGroup, "backGround", background);
            Button left = Ui.Button("LeftButton", root, -180f, -350f, 200f, 120f, solve, "MatchLeft");
            Button right = Ui.Button("RightButton", root, 180f, -350f, 200f, 120f, solve, "MatchRight");
            // The buttons need solve to exist for their callbacks, so they are stored on it only
            // afterwards.
            Ui.Set(solve, "leftButton", left.gameObject, "rightButton", right.gameObject);
            Ui.Add<LEVEL43.MainLogic>(root, "solveData", solve, "PatternIndex", 43);
            return root.gameObject;
        }
    }
}
