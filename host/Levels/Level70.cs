using UnityEngine;
using UnityEngine.UI;
using LEVEL70;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL70's prefab: the goal hole (GoalTrigger) in the middle, its mask (which opens to the
    /// right, with an inner image), and three stars below that fly out once the mask is open.
    /// </summary>
    public static class Level70
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL70");
            root.gameObject.AddComponent<Canvas>();
            Image goal = Ui.Image("GoalTrigger", root, 0f, 100f, 200f, 200f, Ui.Dark, false);
            goal.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200f, 200f);
            Image mask = Ui.Image("GoalMask", root, 250f, 100f, 220f, 220f, GameConfig.BaseColor);
            mask.type = Image.Type.Filled;
            Image inner = Ui.Image("MaskInner", mask.transform, 0f, 0f, 100f, 100f, GameConfig.BlankColor_4, false);
            var goalMask = Ui.Add<GoalMask>(mask, "innerImage", inner);
            RectTransform stars = Ui.Rect("Stars", root, 0f, -250f, 600f, 200f);
            var starGroup = stars.gameObject.AddComponent<StarGroup>();
            for (int i = 0; i < 3; i++)
                Ui.Add<Star>(Ui.Image("Star" + (i + 1), stars, i * 200f - 200f, 0f, 100f, 100f, GameConfig.ColorYellow));
            var solve = Ui.Add<SolveData>(root, "goalMask", goalMask, "starGroup", starGroup);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 70);
            return root.gameObject;
        }
    }
}
