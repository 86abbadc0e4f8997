/*
 * Builds a wait level: a large touch area whose PointerDown calls SolveData.TouchScreen, and a
 * blind that SolveData holds together with the screen guides.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host.Levels
{
    /// <summary>LEVEL39's prefab: a screen-wide touch area that restarts the wait, and the cover that comes down once nothing touches it.</summary>
    public static class Level39
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL39");
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 1280f);
            // At 720 x 1100 centred on y = -90, the area spans y = -640 to 460.
            var touchArea = Ui.Image("TouchArea", root, 0f, -90f, 720f, 1100f, GameConfig.BlankColor_0);
            var blind = Ui.Add<LEVEL39.Blind>(Ui.Image("Blind", root, 0f, 0f, 600f, 900f, GameConfig.BlankColor_4, false));
            var solve = Ui.Add<LEVEL39.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "blind", blind);
            // Wired only after SolveData exists, since the trigger targets that component.
            Ui.On(touchArea, EventTriggerType.PointerDown, solve, "TouchScreen");
            Ui.Add<LEVEL39.MainLogic>(root, "solveData", solve, "PatternIndex", 39);
            return root.gameObject;
        }
    }
}
