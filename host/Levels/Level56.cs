/*
 * Builds the LEVEL56 prefab. It makes a canvas root and a goal image with a collider that matches
 * its 320 x 180 size, plus two points 75 px either side of its centre. It then adds a row of digit
 * tiles, each holding a Number that refers to that goal. The goal is made first because every
 * Number and the SolveData take it as a reference. MainLogic gets the SolveData and pattern index
 * 56.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL56's prefab: a goal with a left and a right slot, and four digit tiles below it; the
    /// level reads the digits it wants from the selected level's number.
    /// </summary>
    public static class Level56
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL56");
            root.gameObject.AddComponent<Canvas>();
            Image goalImage = Ui.Image("Goal", root, 0f, 200f, 320f, 180f, GameConfig.BlankColor_1, false);
            Ui.Add<BoxCollider2D>(goalImage, "size", new Vector2(320f, 180f));
            RectTransform left = Ui.Rect("LeftPoint", goalImage.transform, -75f, 0f, 10f, 10f);
            RectTransform right = Ui.Rect("RightPoint", goalImage.transform, 75f, 0f, 10f, 10f);
            var goal = Ui.Add<LEVEL56.Goal>(goalImage, "leftPoint", left, "rightPoint", right);
            RectTransform group = Ui.Rect("NumberGroup", root, 0f, -250f, 640f, 140f);
            // Tile i sits at x = -240 + 160 i, which puts the four digits at -240, -80, 80 and 240
            // with 40 px between 120 px tiles. Each tile's Digit text starts empty, and its
            // NumberCount comes from this array.
            int[] digits = { 3, 6, 1, 5 };
            for (int i = 0; i < digits.Length; i++)
            {
                Image tile = Ui.Image("Tile" + digits[i], group, -240f + 160f * i, 0f, 120f, 120f, GameConfig.ColorBlue);
                Text text = Ui.Text("Digit", tile.transform, 0f, 0f, 120f, 120f, "", Color.white);
                Ui.Add<LEVEL56.Number>(tile, "NumberCount", digits[i], "innerNumber", text, "targetGoal", goal);
            }
            var numbers = Ui.Add<LEVEL56.NumberGroup>(group);
            var solve = Ui.Add<LEVEL56.SolveData>(root, "numberGroup", numbers, "targetGoal", goal);
            Ui.Add<LEVEL56.MainLogic>(root, "solveData", solve, "PatternIndex", 56);
            return root.gameObject;
        }
    }
}
