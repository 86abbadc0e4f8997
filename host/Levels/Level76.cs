/*
 * Builds number-wheel boards. Build passes Board the LEVEL76 targets 2 and 5, plus a callback that
 * adds the "25" clue. Board makes the guides and background, then one wheel per target with ten
 * digit slots, a snap collider, a touch image, a number group and a pattern holding the target. It
 * then calls extra, adds a hidden blind and builds SolveData and MainLogic. The name and value
 * pairs that extra returns are applied to SolveData after its standard fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL76's prefab: the clue "25" and two number wheels (Wheel1, Wheel2: digits 0 to 9 a hundred pixels apart,
    /// 0 on the snap point at start; drag a wheel up to bring the next digits onto it), the background and the blind.</summary>
    public static class Level76
    {
        public static GameObject Build() =>
            Board<LEVEL76.SolveData, LEVEL76.MainLogic, LEVEL76.Pattern, LEVEL76.NumberGroup, LEVEL76.NumberSlot, LEVEL76.TouchEvent, LEVEL76.Blind>(
                76, new[] { 2, 5 }, root => { Ui.Text("Clue", root, 0f, 400f, 300f, 100f, "25", Color.white); return new object[0]; });

        /// <summary>A wheel board; extra builds the level's own objects and gives back its SolveData fields as name, value...</summary>
        public static GameObject Board<TSolve, TLogic, TPattern, TGroup, TSlot, TTouch, TBlind>(int level, int[] targets, Func<Transform, object[]> extra)
            where TSolve : Component where TLogic : Component where TPattern : Component where TGroup : Component
            where TSlot : Component where TTouch : Component where TBlind : Component
        {
            RectTransform root = Ui.Root("LEVEL" + level);
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 700f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 700f);
            Image background = Ui.Image("Background", root, 0f, 0f, 700f, 1000f, GameConfig.BlankColor_0, false);
            var patterns = new TPattern[targets.Length];
            for (int w = 0; w < targets.Length; w++)
            {
                // Wheels are centred 200 apart: with two targets, w = 0 gives -100 and w = 1 gives
                // 100.
                float x = (w - (targets.Length - 1) / 2f) * 200f;
                RectTransform wheel = Ui.Rect("Wheel" + (w + 1) + "Frame", root, x, -300f, 120f, 1000f);
                RectTransform numbers = Ui.Rect("Numbers" + (w + 1), wheel, 0f, 0f, 100f, 1000f);
                for (int d = 0; d < 10; d++)
                    Ui.Add<TSlot>(Ui.Text("Digit" + d, numbers, 0f, 450f - d * 100f, 100f, 100f, "", Color.white), "Number", d);
                RectTransform snap = Ui.Rect("SnapPoint", wheel, 0f, 450f, 100f, 100f);
                // The collider is 90 tall against the 100 px digit spacing.
                Ui.Add<BoxCollider2D>(snap, "size", new Vector2(100f, 90f));
                var touch = Ui.Add<TTouch>(Ui.Image("Wheel" + (w + 1), wheel, 0f, 450f, 120f, 300f, new Color(1f, 1f, 1f, 0.1f)));
                var group = Ui.Add<TGroup>(numbers, "touchEvent", touch, "snapPoint", snap);
                patterns[w] = Ui.Add<TPattern>(Ui.Rect("Pattern" + (w + 1), root), "Number", targets[w], "numberGroup", group);
            }
            // Called after the wheels and before the blind, so the level's own objects become
            // siblings placed between them.
            object[] fields = extra(root);
            RectTransform blindRect = Ui.Rect("Blind", root, 0f, 0f, 10f, 10f);
            blindRect.gameObject.AddComponent<Image>().color = GameConfig.BlankColor_1;
            // The Image is added by hand and the object left inactive, so the blind is hidden at
            // start.
            blindRect.gameObject.SetActive(false);
            var blind = Ui.Add<TBlind>(blindRect);
            var solve = Ui.Add<TSolve>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "background", background, "blind", blind,
                "patternList", patterns);
            // Applies the extra pairs after the standard fields.
            Ui.Set(solve, fields);
            Ui.Add<TLogic>(root, "solveData", solve, "PatternIndex", level);
            return root.gameObject;
        }
    }
}
