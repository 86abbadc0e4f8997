/*
 * Builds LEVEL46. SolveData is added to the board first so the Triangle helper can receive it.
 * Four draggable triangles with polygon colliders are then laid out below the frame, and a hidden
 * CompleteBlind is created and stored on SolveData before MainLogic takes it with pattern index
 * 46.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL46's prefab: a 320 x 320 frame and four right triangles (160 x 160, a polygon collider each, the right angle at their own corner) in a row below it, dragged through EventTriggers; the blind that grows once all are placed (inactive until then).</summary>
    public static class Level46
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL46");
            root.gameObject.AddComponent<Canvas>();
            RectTransform board = Ui.Rect("Board", root, 0f, 150f, 320f, 320f);
            Ui.Image("Frame", board, 0f, 0f, 320f, 320f, GameConfig.BlankColor_0, false);
            var solve = Ui.Add<LEVEL46.SolveData>(board);
            // The triangles start in a row at x -270, -90, 90 and 270, and cx and cy give the
            // signs of the corner that holds the right angle.
            Triangle(board, solve, "TriangleRB", -270f, LEVEL46.ANCHORTYPE.RIGHT_BOTTOM, 1f, -1f);
            Triangle(board, solve, "TriangleLT", -90f, LEVEL46.ANCHORTYPE.LEFT_TOP, -1f, 1f);
            Triangle(board, solve, "TriangleRT", 90f, LEVEL46.ANCHORTYPE.RIGHT_TOP, 1f, 1f);
            Triangle(board, solve, "TriangleLB", 270f, LEVEL46.ANCHORTYPE.LEFT_BOTTOM, -1f, -1f);
            Image blind = Ui.Image("CompleteBlind", board, 0f, 0f, 100f, 100f, GameConfig.ColorBlue, false);
            blind.gameObject.SetActive(false);
            Ui.Set(solve, "completeBlind", Ui.Add<LEVEL46.CompleteBlind>(blind));
            Ui.Add<LEVEL46.MainLogic>(root, "solveData", solve, "PatternIndex", 46);
            return root.gameObject;
        }

        static void Triangle(RectTransform board, LEVEL46.SolveData solve, string name, float x, LEVEL46.ANCHORTYPE anchor, float cx, float cy)
        {
            Image image = Ui.Image(name, board, x, -420f, 160f, 160f, GameConfig.ColorRed, false);
            // The right angle is at (80cx, 80cy), and its two neighbours each flip one sign. For
            // RIGHT_BOTTOM, (1, -1), the points are (80, -80), (-80, -80) and (80, 80).
            Ui.Add<PolygonCollider2D>(image, "points", new[] { new Vector2(80f * cx, 80f * cy), new Vector2(-80f * cx, 80f * cy), new Vector2(80f * cx, -80f * cy) });
            var triangle = Ui.Add<LEVEL46.Triangle>(image, "anchorType", anchor);
            // The handlers are bound by method name on the Triangle component.
            Ui.On(image, EventTriggerType.PointerDown, triangle, "Select");
            Ui.On(image, EventTriggerType.Drag, triangle, "Drag");
            Ui.On(image, EventTriggerType.PointerUp, triangle, "UnSelect");
        }
    }
}
