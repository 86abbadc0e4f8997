using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL51's prefab: a 700 x 700 board (its guides), the blind, the top slot ("Trigger_Top") and the bottom slot
    /// ("Trigger_Bottom") beside a grey half box, and the box of two halves near the bottom, covered by its move and
    /// slice masks. The slots' pivots sit at their lower left corner, with their colliders over the rect.
    /// </summary>
    public static class Level51
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL51");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            var blind = Ui.Add<LEVEL51.Blind>(Ui.Image("Blind", root, 0f, 0f, 700f, 700f, GameConfig.ColorBlue, false));
            Image staticBox = Ui.Image("StaticBox", root, -150f, -200f, 100f, 100f, GameConfig.BlankColor_2, false);
            Image top = Slot(root, "Trigger_Top", -100f, 150f);
            Image bottom = Slot(root, "Trigger_Bottom", -100f, -250f);
            RectTransform group = Ui.Rect("DragBoxGroup", root, 0f, -380f, 200f, 100f);
            var left = Ui.Add<LEVEL51.DragBox>(Ui.Image("LeftBox", group, -50f, 0f, 100f, 100f, GameConfig.ColorRed));
            var right = Ui.Add<LEVEL51.DragBox>(Ui.Image("RightBox", group, 50f, 0f, 100f, 100f, GameConfig.ColorRed));
            var move = Ui.Add<LEVEL51.DragBoxTouch>(Ui.Image("MoveMask", group, 0f, 0f, 200f, 100f, Ui.Clear));
            Image slice = Ui.Image("SliceMask", group, 0f, 0f, 200f, 100f, Ui.Clear);
            slice.gameObject.SetActive(false);
            var boxGroup = Ui.Add<LEVEL51.DragBoxGroup>(group, "moveTouchMask", move, "sliceTouchMask", Ui.Add<LEVEL51.DragBoxTouch>(slice),
                "leftBox", left, "rightBox", right);
            var solve = Ui.Add<LEVEL51.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "dragBoxGroup", boxGroup, "blind", blind,
                "staticBox", staticBox.gameObject, "triggerTop", top.gameObject, "triggerBottom", bottom.gameObject);
            Ui.Add<LEVEL51.MainLogic>(root, "solveData", solve, "PatternIndex", 51);
            return root.gameObject;
        }

        static Image Slot(RectTransform root, string name, float x, float y)
        {
            Image slot = Ui.Image(name, root, x, y, 100f, 100f, GameConfig.BlankColor_0, false);
            slot.rectTransform.pivot = Vector2.zero;
            slot.rectTransform.anchoredPosition = new Vector2(x, y);
            Ui.Add<BoxCollider2D>(slot, "size", new Vector2(100f, 100f), "offset", new Vector2(50f, 50f));
            return slot;
        }
    }
}
