/*
 * Builds LEVEL40: five circles, each with an empty label and a CircleButton, go under a
 * ButtonGroup, which SolveData receives and then MainLogic with pattern index 40.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL40's prefab: five circle buttons A to E in a row, each with a label the level numbers 1 to 5.</summary>
    public static class Level40
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL40");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("ButtonGroup", root, 0f, 0f, 640f, 120f);
            for (int i = 0; i < 5; i++)
            {
                string letter = ((char)('A' + i)).ToString();
                // -260 + 130i gives x -260, -130, 0, 130 and 260 for CircleA to CircleE.
                Image circle = Ui.Image("Circle" + letter, group, -260f + 130f * i, 0f, 110f, 110f, GameConfig.BlankColor_2);
                // The text starts empty and covers the whole circle.
                Ui.Text("Label" + letter, circle.transform, 0f, 0f, 110f, 110f, "", Color.white);
                Ui.Add<LEVEL40.CircleButton>(circle);
            }
            var buttonGroup = Ui.Add<LEVEL40.ButtonGroup>(group);
            var solve = Ui.Add<LEVEL40.SolveData>(root, "buttonGroup", buttonGroup);
            Ui.Add<LEVEL40.MainLogic>(root, "solveData", solve, "PatternIndex", 40);
            return root.gameObject;
        }
    }
}
