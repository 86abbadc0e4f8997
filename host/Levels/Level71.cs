using UnityEngine;
using UnityEngine.UI;
using LEVEL71;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL71's prefab on a 720 x 900 play area: the blind (which rises over the area), the ball, the
    /// two bounce lines with their hit effects, and the touch area over all of it. The prefab anchored
    /// the top line to the area's bottom edge and the bottom line to its top edge; here each sits in a
    /// holder at that edge.
    /// </summary>
    public static class Level71
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL71");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            var blind = Ui.Add<LEVEL71.Blind>(Ui.Image("Blind", root, 0f, 0f, 720f, 900f, GameConfig.BaseColor, false));
            var ball = Ui.Add<Ball>(Ui.Image("Ball", root, 0f, 0f, 50f, 50f, GameConfig.ColorRed, false), "blind", blind);
            Line topLine = Line(Ui.Rect("BottomEdge", root, 0f, -450f, 720f, 0f), "TopLine");
            Line bottomLine = Line(Ui.Rect("TopEdge", root, 0f, 450f, 720f, 0f), "BottomLine");
            var touchEvent = Ui.Add<TouchEvent>(Ui.Image("TouchArea", root, 0f, 0f, 720f, 900f, Ui.Clear));
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "ball", ball,
                "topLine", topLine, "bottomLine", bottomLine, "blind", blind, "touchEvent", touchEvent);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 71);
            return root.gameObject;
        }

        static Line Line(Transform edge, string name)
        {
            Image line = Ui.Image(name, edge, 0f, 0f, 600f, 10f, GameConfig.BlankColor_4, false);
            Image fx = Ui.Image("HitEffect", line.transform, 0f, 0f, 0f, 0f, new Color(1f, 1f, 1f, 0.5f), false);
            return Ui.Add<Line>(line, "collideFX", fx.rectTransform);
        }
    }
}
