using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL18's prefab: four blue squares of four sizes, each a button the scene wired to Shape.Select;
    /// their ShapeIndex runs from the smallest (1) to the largest (4).
    /// </summary>
    public static class Level18
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL18");
            root.gameObject.AddComponent<Canvas>();
            int[] order = { 3, 1, 4, 2 };
            for (int i = 0; i < 4; i++)
            {
                float size = 40f + order[i] * 30f;
                Button button = Ui.Button("Shape" + (char)('A' + i), root, i % 2 == 0 ? -150f : 150f, i < 2 ? 150f : -150f, size, size);
                button.GetComponent<Image>().color = GameConfig.ColorBlue;
                button.onClick.AddPersistentListener(Ui.Add<LEVEL18.Shape>(button, "ShapeIndex", order[i]), "Select");
            }
            var solve = root.gameObject.AddComponent<LEVEL18.SolveData>();
            Ui.Add<LEVEL18.MainLogic>(root, "solveData", solve, "PatternIndex", 18);
            return root.gameObject;
        }
    }
}
