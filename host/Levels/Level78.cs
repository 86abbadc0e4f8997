/*
 * Builds the clock-matching level's hierarchy: a row of three numbered bases above a row of three
 * numbered clocks in a shuffled order. Each base is tagged with the clock it wants, and each clock
 * with its own number. The two groups' components go into SolveData, and MainLogic receives
 * SolveData with pattern index 78.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL78's prefab: three numbered bases (Base1..Base3, each holding its collider named ClockBase) and, below them in
    /// another order, the three numbered clocks (Clock1..Clock3) that go on them.</summary>
    public static class Level78
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL78");
            root.gameObject.AddComponent<Canvas>();
            Image background = Ui.Image("Background", root, 0f, 0f, 700f, 1000f, GameConfig.BlankColor_0, false);
            RectTransform bases = Ui.Rect("ClockBaseGroup", root, 0f, 150f, 700f, 200f);
            for (int i = 1; i <= 3; i++)
            {
                // Bases sit at x = (i - 2) * 200, so Base1, Base2 and Base3 land at -200, 0 and
                // 200.
                Image marker = Ui.Image("Base" + i, bases, (i - 2) * 200f, 0f, 160f, 160f, GameConfig.BlankColor_2, false);
                Ui.Text("BaseLabel", marker.transform, 0f, -110f, 100f, 60f, i.ToString(), Color.white);
                RectTransform point = Ui.Rect("ClockBase", marker.transform, 0f, 0f, 160f, 160f);
                Ui.Add<BoxCollider2D>(point, "size", new Vector2(160f, 160f));
                // targetClock is the base's own number i, the clock that belongs on it.
                Ui.Add<LEVEL78.ClockBase>(point, "targetClock", i);
            }
            var baseGroup = Ui.Add<LEVEL78.ClockBaseGroup>(bases);
            RectTransform clocks = Ui.Rect("ClockGroup", root, 0f, -300f, 700f, 200f);
            // Slot i of the clock row takes clock order[i]: Clock3 at x -200, Clock1 at 0 and
            // Clock2 at 200, so every clock starts under a base of another number.
            int[] order = { 3, 1, 2 };
            for (int i = 0; i < 3; i++)
            {
                Image clock = Ui.Image("Clock" + order[i], clocks, (i - 1) * 200f, 0f, 120f, 120f, GameConfig.ColorYellow);
                Ui.Image("Hand", clock.transform, 0f, 25f, 8f, 50f, Ui.Dark, false);
                Ui.Text("ClockLabel", clock.transform, 0f, -30f, 100f, 40f, order[i].ToString(), Ui.Dark);
                Ui.Add<LEVEL78.Clock>(clock, "baseClock", order[i]);
            }
            var clockGroup = Ui.Add<LEVEL78.ClockGroup>(clocks);
            var solve = Ui.Add<LEVEL78.SolveData>(root, "clockBaseGroup", baseGroup, "clockGroup", clockGroup, "background", background);
            Ui.Add<LEVEL78.MainLogic>(root, "solveData", solve, "PatternIndex", 78);
            return root.gameObject;
        }
    }
}
