using UnityEngine;

namespace Host.Levels
{
    /// <summary>LEVEL28's prefab: a full-screen SolveData (its diagonal is the target) with TouchInput, and a 100 px circle.</summary>
    public static class Level28
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL28");
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1280f);
            var circle = Ui.Add<LEVEL28.Circle>(Ui.Image("Circle", solveRect, 0f, 0f, 100f, 100f, GameConfig.ColorRed, false));
            Ui.Add<LEVEL28.TouchInput>(solveRect);
            var solve = Ui.Add<LEVEL28.SolveData>(solveRect, "centerCircle", circle);
            Ui.Add<LEVEL28.MainLogic>(root, "solveData", solve, "PatternIndex", 28);
            return root.gameObject;
        }
    }
}
