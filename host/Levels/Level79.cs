using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL79's prefab: the root piece (Piece1) in the middle and three pieces below it, each with its centre collider
    /// named CenterPoint; the root holds the whole shape shown once all four are stacked.</summary>
    public static class Level79
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL79");
            root.gameObject.AddComponent<Canvas>();
            Image background = Ui.Image("Background", root, 0f, 0f, 700f, 1000f, GameConfig.BlankColor_0, false);
            RectTransform pieces = Ui.Rect("PieceGroup", root, 0f, 0f, 700f, 1000f);
            Color[] colors = { GameConfig.ColorRed, GameConfig.ColorYellow, GameConfig.ColorGreen, GameConfig.ColorBlue };
            for (int i = 0; i < 4; i++)
            {
                Vector2 at = i == 0 ? new Vector2(0f, 150f) : new Vector2((i - 2) * 200f, -250f);
                Image piece = Ui.Image("Piece" + (i + 1), pieces, at.x, at.y, 160f, 160f, colors[i]);
                RectTransform centre = Ui.Rect("CenterPoint", piece.transform, 0f, 0f, 40f, 40f);
                Ui.Add<BoxCollider2D>(centre, "size", new Vector2(40f, 40f));
                GameObject whole = i == 0 ? Ui.Image("WholePiece", piece.transform, 0f, 0f, 160f, 160f, Color.white, false).gameObject : null;
                Ui.Add<LEVEL79.Piece>(piece, "IsRootPiece", i == 0, "extraPiece", whole);
            }
            var group = Ui.Add<LEVEL79.PieceGroup>(pieces);
            var solve = Ui.Add<LEVEL79.SolveData>(root, "background", background, "pieceGroup", group);
            Ui.Add<LEVEL79.MainLogic>(root, "solveData", solve, "PatternIndex", 79);
            return root.gameObject;
        }
    }
}
