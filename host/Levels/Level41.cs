/*
 * Builds LEVEL41. Inside a 600 x 900 area, four quarter-size blinds go under a BlindGroup. Four
 * triangles, each tagged with a corner DIRTYPE and wired for press, drag and release, are placed
 * over them. SolveData gets the guides, each triangle by corner and the blind group, then
 * MainLogic takes it with pattern index 41.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LEVEL41;

namespace Host.Levels
{
    /// <summary>LEVEL41's prefab: a 600 x 900 area (its guides), four blinds that slide in from its corners and four triangles to drag.</summary>
    public static class Level41
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL41");
            root.gameObject.AddComponent<Canvas>();
            RectTransform guideWidth = Ui.Rect("GuideWidth", root, 0f, 0f, 600f, 10f);
            RectTransform guideHeight = Ui.Rect("GuideHeight", root, 0f, 0f, 10f, 900f);
            RectTransform area = Ui.Rect("Area", root, 0f, 0f, 600f, 900f);
            RectTransform blinds = Ui.Rect("BlindGroup", area, 0f, 0f, 600f, 900f);
            DIRTYPE[] dirs = { DIRTYPE.LEFT_UP, DIRTYPE.LEFT_DOWN, DIRTYPE.RIGHT_UP, DIRTYPE.RIGHT_DOWN };
            string[] names = { "LU", "LD", "RU", "RD" };
            var triangles = new Triangle[4];
            for (int i = 0; i < 4; i++)
            {
                // i < 2 gives the left side and an even i the top, matching the names LU, LD, RU
                // and RD. Blind RD lands at (150, -225), filling the bottom right quarter.
                float sx = i < 2 ? -1f : 1f, sy = i % 2 == 0 ? 1f : -1f;
                Ui.Add<Blind>(Ui.Image("Blind" + names[i], blinds, 150f * sx, 225f * sy, 300f, 450f, GameConfig.BlankColor_0, false), "dirType", dirs[i]);
            }
            // The triangles are made after the blind group, so they follow it in the area's
            // sibling order and are drawn over the blinds.
            for (int i = 0; i < 4; i++)
            {
                float sx = i < 2 ? -1f : 1f, sy = i % 2 == 0 ? 1f : -1f;
                triangles[i] = Ui.Add<Triangle>(Ui.Image("Tri" + names[i], area, 120f * sx, 200f * sy, 150f, 150f, GameConfig.ColorRed), "type", dirs[i]);
                Ui.On(triangles[i], EventTriggerType.PointerDown, triangles[i], "SelectShape");
                Ui.On(triangles[i], EventTriggerType.Drag, triangles[i], "DragShape");
                Ui.On(triangles[i], EventTriggerType.PointerUp, triangles[i], "UnSelectShape");
            }
            var blindGroup = Ui.Add<BlindGroup>(blinds);
            // triangles[0] to triangles[3] map to LU, LD, RU and RD, the same order as dirs.
            var solve = Ui.Add<SolveData>(root, "guideWidth", guideWidth, "guideHeight", guideHeight, "triangle_lu", triangles[0],
                "triangle_ld", triangles[1], "triangle_ru", triangles[2], "triangle_rd", triangles[3], "blindGroup", blindGroup);
            Ui.Add<MainLogic>(root, "solveData", solve, "PatternIndex", 41);
            return root.gameObject;
        }
    }
}
