/*
 * Builds the LEVEL24 prefab under a SolveData rect. It adds a row of four Example outlines with
 * box colliders, then four SquareGroup layers from Group, an AnchorGroup of four AnchorPoints from
 * Anchor, and an inactive CompleteBlind over the square. Group makes each layer a 300 px rect at
 * (0, 200) and gives every piece its PIECETYPE and a 10 px centre rect. Anchor adds an AnchorPoint
 * and routes five pointer events to it through EventTriggers. SolveData receives every layer, both
 * groups and the blind, and MainLogic receives SolveData with pattern index 24.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LEVEL24;

namespace Host.Levels
{
    /// <summary>
    /// LEVEL24's prefab: a 300 px square at (0,200) as four stacked groups (cross, the two halves, the
    /// whole square on top; all active so each finds its pieces at Start), its four corner anchors
    /// wired by EventTriggers, and a row of four outlines (ExamplePiece) below.
    /// </summary>
    public static class Level24
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL24");
            root.gameObject.AddComponent<Canvas>();
            RectTransform solveRect = Ui.Rect("SolveData", root, 0f, 0f, 720f, 1000f);
            RectTransform examples = Ui.Rect("ExampleGroup", solveRect, 0f, -300f, 600f, 120f);
            PIECETYPE[] row = { PIECETYPE.UP, PIECETYPE.RIGHT, PIECETYPE.DOWN, PIECETYPE.LEFT };
            for (int i = 0; i < row.Length; i++)
            {
                // Outlines start at x = -225 and step 150, giving -225, -75, 75 and 225 for UP,
                // RIGHT, DOWN and LEFT; this centres the row on its 600 px group.
                Image outline = Ui.Image("ExamplePiece", examples, -225f + 150f * i, 0f, 120f, 120f, GameConfig.BlankColor_0, false);
                outline.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(120f, 120f);
                Ui.Add<Example>(outline, "type", row[i]);
            }
            var exampleGroup = Ui.Add<ExampleGroup>(examples);
            // The groups are created Cross first and Single last. Under uGUI's sibling order,
            // later siblings draw on top, so Single covers the others.
            var cross = Group("Cross", solveRect, SQUARETYPE.CROSS,
                ("Up", PIECETYPE.UP, 0f, 100f, 110f, 80f), ("Down", PIECETYPE.DOWN, 0f, -100f, 110f, 80f),
                ("Left", PIECETYPE.LEFT, -100f, 0f, 80f, 110f), ("Right", PIECETYPE.RIGHT, 100f, 0f, 80f, 110f));
            // Each half-layer holds two 120 px pieces, offset 70 px on both axes into opposite
            // corners of the 300 px square.
            var lurd = Group("HalvesLURD", solveRect, SQUARETYPE.DOUBLE_LU_RD,
                ("LowerLeft", PIECETYPE.LEFT_DOWN, -70f, -70f, 120f, 120f), ("UpperRight", PIECETYPE.RIGHT_UP, 70f, 70f, 120f, 120f));
            var ldru = Group("HalvesLDRU", solveRect, SQUARETYPE.DOUBLE_LD_RU,
                ("UpperLeft", PIECETYPE.LEFT_UP, -70f, 70f, 120f, 120f), ("LowerRight", PIECETYPE.RIGHT_DOWN, 70f, -70f, 120f, 120f));
            var single = Group("Single", solveRect, SQUARETYPE.SINGLE, ("Square", PIECETYPE.SINGLE, 0f, 0f, 300f, 300f));
            RectTransform anchors = Ui.Rect("AnchorGroup", solveRect, 0f, 200f, 300f, 300f);
            // Offsets of ±150 put each anchor on a corner of the 300 px AnchorGroup, which shares
            // the square's centre at (0, 200).
            var anchorList = new[]
            {
                Anchor("AnchorLU", anchors, -150f, 150f, ANCHORTYPE.LEFT_UP), Anchor("AnchorLD", anchors, -150f, -150f, ANCHORTYPE.LEFT_DOWN),
                Anchor("AnchorRU", anchors, 150f, 150f, ANCHORTYPE.RIGHT_UP), Anchor("AnchorRD", anchors, 150f, -150f, ANCHORTYPE.RIGHT_DOWN),
            };
            var anchorGroup = Ui.Add<AnchorGroup>(anchors, "anchorList", anchorList);
            Image blindImage = Ui.Image("CompleteBlind", solveRect, 0f, 200f, 300f, 300f, Color.white, false);
            // The blind is deactivated before its component is added, so it starts hidden over the
            // square.
            blindImage.gameObject.SetActive(false);
            var blind = Ui.Add<CompleteBlind>(blindImage);
            var solve = Ui.Add<SolveData>(solveRect, "group_Single", single, "group_LURD", lurd, "group_LDRU", ldru, "group_Cross", cross,
                "anchorGroup", anchorGroup, "exampleGroup", exampleGroup, "blind", blind);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 24);
            return root.gameObject;
        }

        /// <summary>
        /// The params tuple array lets each call pass any number of pieces: Single passes one,
        /// Cross passes four.
        /// </summary>
        static SquareGroup Group(string name, Transform parent, SQUARETYPE type, params (string name, PIECETYPE type, float x, float y, float w, float h)[] pieces)
        {
            RectTransform group = Ui.Rect(name, parent, 0f, 200f, 300f, 300f);
            foreach (var p in pieces)
            {
                Image image = Ui.Image(p.name, group, p.x, p.y, p.w, p.h, GameConfig.ColorRed);
                RectTransform center = Ui.Rect(p.name + "Center", image.transform, 0f, 0f, 10f, 10f);
                Ui.Add<SquarePiece>(image, "type", p.type, "centerRect", center);
            }
            return Ui.Add<SquareGroup>(group, "type", type);
        }

        static AnchorPoint Anchor(string name, Transform parent, float x, float y, ANCHORTYPE type)
        {
            Image image = Ui.Image(name, parent, x, y, 60f, 60f, GameConfig.BlankColor_1);
            var anchor = Ui.Add<AnchorPoint>(image, "type", type);
            Ui.On(image, EventTriggerType.PointerDown, anchor, "OnPointerDown");
            Ui.On(image, EventTriggerType.PointerUp, anchor, "OnPointerUp");
            Ui.On(image, EventTriggerType.PointerEnter, anchor, "OnPointerEnter");
            Ui.On(image, EventTriggerType.PointerExit, anchor, "OnPointerExit");
            Ui.On(image, EventTriggerType.Drag, anchor, "OnDrag");
            return anchor;
        }
    }
}
