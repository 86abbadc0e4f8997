using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL54's prefab: three rings in a row, each turned away from upright, with a mark inside
    /// (a centre dot and a group of lines that grows at the clear). The left ring is right only
    /// upright, the middle one also upside down, the right one at any quarter turn.
    /// </summary>
    public static class Level54
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL54");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("CircleGroup", root, 0f, 0f, 660f, 200f);
            Ring("Ring1", group, -220f, 90f, 1, false);
            Ring("Ring2", group, 0f, 270f, 2, false);
            Ring("Ring3", group, 220f, 45f, 4, true);
            var circles = Ui.Add<LEVEL54.CircleGroup>(group);
            var solve = Ui.Add<LEVEL54.SolveData>(root, "circleGroup", circles);
            Ui.Add<LEVEL54.MainLogic>(root, "solveData", solve, "PatternIndex", 54);
            return root.gameObject;
        }

        static void Ring(string name, Transform parent, float x, float angle, int directions, bool growing)
        {
            Image ring = Ui.Image(name, parent, x, 0f, 180f, 180f, GameConfig.ColorBlue);
            ring.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
            Image lines = Ui.Image("Lines", ring.transform, 0f, 0f, 40f, 40f, GameConfig.BlankColor_1, false);
            Ui.Image("Line", lines.transform, 0f, 30f, 10f, 60f, GameConfig.ColorYellow, false);
            if (directions > 1) Ui.Image("Line", lines.transform, 0f, -30f, 10f, 60f, GameConfig.ColorYellow, false);
            Image dot = Ui.Image("Dot", ring.transform, 0f, 0f, 20f, 20f, GameConfig.BlankColor, false);
            Ui.Add<LEVEL54.Circle>(ring, "directionCount", directions, "isGrowing", growing, "innerGroup", lines.rectTransform, "dotImage", dot);
        }
    }
}
