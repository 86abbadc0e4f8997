using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL59's prefab: a big box turned 15 degrees with a small box turned 30 degrees on top of it,
    /// both taking touches through their 2D colliders, and the pinch handler the level wakes once
    /// they are aligned.
    /// </summary>
    public static class Level59
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL59");
            root.gameObject.AddComponent<Canvas>();
            var big = Ui.Add<LEVEL59.BigBox>(Box("BigBox", root, 400f, 15f, GameConfig.ColorBlue));
            var small = Ui.Add<LEVEL59.SmallBox>(Box("SmallBox", root, 160f, 30f, GameConfig.ColorYellow));
            var pinch = Ui.Add<LEVEL59.TouchEvent>(Ui.Rect("PinchArea", root, 0f, 0f, 720f, 1280f));
            var solve = Ui.Add<LEVEL59.SolveData>(root, "bigBox", big, "smallBox", small, "touchEvent", pinch);
            Ui.Add<LEVEL59.MainLogic>(root, "solveData", solve, "PatternIndex", 59);
            return root.gameObject;
        }

        static Image Box(string name, Transform root, float size, float angle, Color color)
        {
            Image box = Ui.Image(name, root, 0f, 0f, size, size, color, false);
            box.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
            Ui.Add<BoxCollider2D>(box, "size", new Vector2(size, size));
            return box;
        }
    }
}
