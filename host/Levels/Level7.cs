using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL7's prefab (no Canvas: its MainLogic sets none): a wheel with a needle turned by dragging its piece around the centre, the blind above it and the last overlay that takes the blind's place.</summary>
    public static class Level7
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL7");
            Image blind = Ui.Image("Blind", root, 0f, 380f, 300f, 120f, GameConfig.BlankColor_2, false);
            GameObject lastOverlay = Ui.Image("LastOverlay", root, 0f, 380f, 300f, 120f, GameConfig.ColorYellow, false).gameObject;
            Image wheel = Ui.Image("Wheel", root, 0f, 0f, 400f, 400f, GameConfig.BlankColor_0, false);
            Ui.Add<LEVEL7.WheelPiece>(Ui.Image("WheelPiece", wheel.transform, 0f, 0f, 400f, 400f, GameConfig.ColorBlue));
            Ui.Image("Needle", wheel.transform, 0f, 120f, 30f, 160f, GameConfig.ColorRed, false);
            Ui.Add<LEVEL7.MainLogic>(root, "blindGroup", Ui.Add<LEVEL7.Blind>(blind), "wheelGroup", Ui.Add<LEVEL7.Wheel>(wheel),
                "lastOverlay", lastOverlay, "PatternIndex", 7);
            return root.gameObject;
        }
    }
}
