/*
 * Builds LEVEL35: a drag box, four folding flaps each with its own TouchModule and direction, and
 * a target box with a 200 x 200 collider, all handed to SolveData, which MainLogic takes with
 * pattern index 35.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL35's prefab: the target box, the box to drop on it (under the rest) and four flaps (hidden behind the target) that fold it shut.</summary>
    public static class Level35
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL35");
            root.gameObject.AddComponent<Canvas>();
            // It is created first among root's children, so it comes before everything else in
            // sibling order and is drawn beneath the rest.
            var dragBox = Ui.Add<LEVEL35.DragBox>(Ui.Image("DragBox", root, 0f, -400f, 100f, 100f, GameConfig.ColorRed));
            var left = Flap(root, "FlapLeft", LEVEL35.DIRTYPE.LEFT, -150f, 0f, 100f, 200f);
            var right = Flap(root, "FlapRight", LEVEL35.DIRTYPE.RIGHT, 150f, 0f, 100f, 200f);
            var up = Flap(root, "FlapUp", LEVEL35.DIRTYPE.UP, 0f, 150f, 200f, 100f);
            var down = Flap(root, "FlapDown", LEVEL35.DIRTYPE.DOWN, 0f, -150f, 200f, 100f);
            // The target is added after the flaps, so it is drawn over them wherever they overlap.
            Image target = Ui.Image("TargetBox", root, 0f, 0f, 200f, 200f, GameConfig.BlankColor_4, false);
            target.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200f, 200f);
            var targetBox = Ui.Add<LEVEL35.TargetBox>(target);
            var solve = Ui.Add<LEVEL35.SolveData>(root, "targetBox", targetBox, "dragBox", dragBox,
                "foldingBoxLeft", left, "foldingBoxRight", right, "foldingBoxUp", up, "foldingBoxDown", down);
            Ui.Add<LEVEL35.MainLogic>(root, "solveData", solve, "PatternIndex", 35);
            return root.gameObject;
        }

        /// <summary>
        /// Each flap gets a new TouchModule on its own image, and FoldingBox is given that module
        /// and the direction. The returned FoldingBox is what SolveData stores.
        /// </summary>
        static LEVEL35.FoldingBox Flap(Transform root, string name, LEVEL35.DIRTYPE dir, float x, float y, float w, float h)
        {
            Image image = Ui.Image(name, root, x, y, w, h, GameConfig.BlankColor_3);
            var touch = Ui.Add<LEVEL35.TouchModule>(image);
            return Ui.Add<LEVEL35.FoldingBox>(image, "boxDir", dir, "touchModule", touch);
        }
    }
}
