/*
 * Builds the LEVEL69 prefab from the Ui helpers. Build lays out the four word letters, the two
 * loose pieces and the heart, then passes them to SolveData as name and value pairs, and MainLogic
 * gets that SolveData with pattern index 69. Letter and Piece each return the component they add,
 * so Build can wire it in.
 */
using UnityEngine;
using UnityEngine.UI;
using LEVEL69;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL69's prefab: the word L O V E in a row, with empty slots for O and E, each letter with its
    /// finish point above; the loose pieces O and E below; the heart that grows at the end.
    /// </summary>
    public static class Level69
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL69");
            root.gameObject.AddComponent<Canvas>();
            Letter l = Letter(root, "L", -240f, GameConfig.BaseColor);
            Letter o = Letter(root, "O", -80f, GameConfig.BlankColor_1);
            Letter v = Letter(root, "V", 80f, GameConfig.BaseColor);
            Letter e = Letter(root, "E", 240f, GameConfig.BlankColor_1);
            Piece pieceO = Piece(root, "O", -120f);
            Piece pieceE = Piece(root, "E", 120f);
            Image heart = Ui.Image("Heart", root, 0f, 0f, 300f, 300f, GameConfig.ColorRed, false);
            var solve = Ui.Add<SolveData>(root, "letter_L", l, "letter_O", o, "letter_V", v, "letter_E", e,
                "piece_O", pieceO, "piece_E", pieceE, "heart", heart.rectTransform);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 69);
            return root.gameObject;
        }

        static Letter Letter(Transform root, string letter, float x, Color color)
        {
            // The finish point's x and its scale are both 0.6 of the letter's, so the finished
            // word keeps its proportions: L at -240 finishes at -144, and V at 80 finishes at 48.
            RectTransform finish = Ui.Rect("Finish" + letter, root, x * 0.6f, 350f, 140f, 160f);
            finish.localScale = new Vector3(0.6f, 0.6f, 1f);
            Image image = Ui.Image("Letter" + letter, root, x, 150f, 140f, 160f, color, false);
            Ui.Text("Label", image.transform, 0f, 0f, 140f, 160f, letter, Color.white);
            return Ui.Add<Letter>(image, "letterString", letter, "finishPoint", finish);
        }

        static Piece Piece(Transform root, string letter, float x)
        {
            Image image = Ui.Image("Piece" + letter, root, x, -250f, 120f, 140f, GameConfig.ColorYellow);
            Ui.Text("Label", image.transform, 0f, 0f, 120f, 140f, letter, Color.white);
            // Only the pieces get a collider in this file; the word letters are built without one.
            image.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(120f, 140f);
            return Ui.Add<Piece>(image, "letterString", letter);
        }
    }
}
