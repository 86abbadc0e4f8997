/*
 * Builds LEVEL44: four rotated pies made by the Pie helper and a hidden blind with a Blind
 * component go into SolveData with the guides, and MainLogic takes SolveData with pattern index
 * 44.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL44's prefab: four pie pieces around the centre, each turned away from upright (its tip shows which way is up), and the blind that grows over the board (inactive until shown).</summary>
    public static class Level44
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL44");
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            // The pies sit 200 from centre on each side. The last argument is the starting Z
            // rotation in degrees: 90 for top, 200 for right, 270 for bottom and 135 for left.
            var top = Pie(root, "PieTop", 0f, 200f, 90f);
            var right = Pie(root, "PieRight", 200f, 0f, 200f);
            var bottom = Pie(root, "PieBottom", 0f, -200f, 270f);
            var left = Pie(root, "PieLeft", -200f, 0f, 135f);
            Image blind = Ui.Image("CompleteBlind", root, 0f, 0f, 10f, 10f, GameConfig.ColorBlue, false);
            blind.gameObject.SetActive(false);
            var solve = Ui.Add<LEVEL44.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight,
                "pieTop", top, "pieBottom", bottom, "pieLeft", left, "pieRight", right, "completeBlind", Ui.Add<LEVEL44.Blind>(blind));
            Ui.Add<LEVEL44.MainLogic>(root, "solveData", solve, "PatternIndex", 44);
            return root.gameObject;
        }

        static LEVEL44.Pie Pie(RectTransform root, string name, float x, float y, float angle)
        {
            Image pie = Ui.Image(name, root, x, y, 160f, 160f, GameConfig.ColorRed);
            // The tip sits 70 above the pie's centre, so once the pie is rotated it points the way
            // the pie's own up now faces.
            Ui.Image("Tip", pie.transform, 0f, 70f, 40f, 20f, GameConfig.BlankColor_4, false);
            pie.rectTransform.localRotation = Quaternion.Euler(0f, 0f, angle);
            return Ui.Add<LEVEL44.Pie>(pie);
        }
    }
}
