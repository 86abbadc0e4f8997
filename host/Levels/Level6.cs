/*
 * Builds the LEVEL6 prefab: a floor image and two bars of type BAR at x ±120. Both bars go to
 * SolveData, which MainLogic receives with pattern index 6.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL6's prefab: two 200 px bars standing on a floor (pivot at their foot); both are of the draggable BAR type.</summary>
    public static class Level6
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL6");
            root.gameObject.AddComponent<Canvas>();
            // The floor is 20 px tall at y -110, so its top edge lies at -100, the y given to each
            // bar's foot.
            Ui.Image("Floor", root, 0f, -110f, 500f, 20f, GameConfig.BlankColor_2, false);
            var leftBar = Bar(root, "LeftBar", -120f);
            var rightBar = Bar(root, "RightBar", 120f);
            var solve = Ui.Add<LEVEL6.SolveData>(root, "leftBar", leftBar, "rightBar", rightBar);
            Ui.Add<LEVEL6.MainLogic>(root, "solveData", solve, "PatternIndex", 6);
            return root.gameObject;
        }

        static LEVEL6.Bar Bar(RectTransform root, string name, float x)
        {
            Image bar = Ui.Image(name, root, x, -100f, 120f, 200f, GameConfig.ColorBlue);
            // A bottom-centre pivot puts the position y of -100 at the bar's foot, so its 200 px
            // rise above the floor.
            bar.rectTransform.pivot = new Vector2(0.5f, 0f);
            return Ui.Add<LEVEL6.Bar>(bar, "type", LEVEL6.BARTYPE.BAR);
        }
    }
}
