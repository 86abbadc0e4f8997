using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL8's prefab: a 3 x 3 grid of boxes (Box{x}{y}), each with an inner square; in the two wrong boxes (Box21, Box02) it is turned into a diamond. Rows light up in waves.</summary>
    public static class Level8
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL8");
            root.gameObject.AddComponent<Canvas>();
            RectTransform grid = Ui.Rect("BoxGroup", root, 0f, 0f, 600f, 600f);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 3; x++)
                {
                    bool wrong = (x == 2 && y == 1) || (x == 0 && y == 2);
                    Image box = Ui.Image("Box" + x + y, grid, (x - 1) * 200f, (y - 1) * 200f, 180f, 180f, GameConfig.BlankColor_2);
                    Image inner = Ui.Image("Inner" + x + y, box.transform, 0f, 0f, 70f, 70f, GameConfig.BlankColor_4, false);
                    if (wrong) inner.rectTransform.localRotation = Quaternion.Euler(0f, 0f, 45f);
                    Ui.Add<LEVEL8.Box>(box, "IsWrongSlot", wrong, "BoxGroup", 2 - y);
                }
            var solve = Ui.Add<LEVEL8.SolveData>(root, "boxGroup", Ui.Add<LEVEL8.BoxGroup>(grid));
            Ui.Add<LEVEL8.MainLogic>(root, "solveData", solve, "PatternIndex", 8);
            return root.gameObject;
        }
    }
}
