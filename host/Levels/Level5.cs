using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL5's prefab: two drop areas (AreaTrigger, waiting for O and K), four letters to drag (LetterO, LetterK, LetterN, LetterX) and the two blinds that close from the sides.</summary>
    public static class Level5
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL5");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 720f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            var leftArea = Area(root, -100f, "O");
            var rightArea = Area(root, 100f, "K");
            string[] letters = { "N", "O", "X", "K" };
            var letterList = new LEVEL5.Letter[letters.Length];
            for (int i = 0; i < letters.Length; i++)
            {
                Text text = Ui.Text("Letter" + letters[i], root, -225f + i * 150f, -250f, 100f, 100f, letters[i], GameConfig.ColorYellow);
                Ui.Add<CircleCollider2D>(text, "radius", 50f);
                letterList[i] = Ui.Add<LEVEL5.Letter>(text, "letter", letters[i]);
            }
            var leftBlind = Ui.Add<LEVEL5.Blind>(Ui.Image("LeftBlind", root, 0f, 0f, 720f, 900f, GameConfig.ColorRed, false));
            var rightBlind = Ui.Add<LEVEL5.Blind>(Ui.Image("RightBlind", root, 0f, 0f, 720f, 900f, GameConfig.ColorRed, false));
            var solve = Ui.Add<LEVEL5.SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "leftBlind", leftBlind,
                "rightBlind", rightBlind, "leftArea", leftArea, "rightArea", rightArea, "letterList", letterList);
            Ui.Add<LEVEL5.MainLogic>(root, "solveData", solve, "PatternIndex", 5);
            return root.gameObject;
        }

        /// <summary>A drop area: its collider catches a letter's centre and the letter flies to its centre.</summary>
        static LEVEL5.BlindArea Area(RectTransform root, float x, string waitLetter)
        {
            Image area = Ui.Image("AreaTrigger", root, x, 150f, 160f, 160f, GameConfig.BlankColor_0, false);
            Ui.Add<BoxCollider2D>(area, "size", new Vector2(160f, 160f));
            return Ui.Add<LEVEL5.BlindArea>(area, "waitLetter", waitLetter, "goalTarget", area.rectTransform);
        }
    }
}
