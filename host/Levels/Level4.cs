/*
 * Builds LEVEL4: six leaves, each tilted and tagged with an Index, go under a LeafGroup. SolveData
 * gets the group and a blind, and MainLogic takes it with pattern index 4.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL4's prefab: six tilted leaves in three pairs (each pair shares its Index and its tilt) and the blind that grows from the centre.</summary>
    public static class Level4
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL4");
            root.gameObject.AddComponent<Canvas>();
            RectTransform group = Ui.Rect("LeafGroup", root, 0f, 0f, 600f, 600f);
            int[] index = { 1, 2, 3, 3, 1, 2 };
            // The array is indexed by a leaf's Index, so only entries 1 to 3 are read: Index 1
            // tilts 30, Index 2 tilts -45 and Index 3 tilts 70 degrees.
            float[] tilt = { 0f, 30f, -45f, 70f };
            for (int i = 0; i < 6; i++)
            {
                // Leaves A to C form the top row at y 150 and D to F the bottom row at -150, with
                // i % 3 giving x -200, 0 and 200.
                Image leaf = Ui.Image("Leaf" + (char)('A' + i), group, (i % 3 - 1) * 200f, i < 3 ? 150f : -150f, 80f, 200f, GameConfig.ColorBlue);
                leaf.rectTransform.localRotation = Quaternion.Euler(0f, 0f, tilt[index[i]]);
                Ui.Add<LEVEL4.Leaf>(leaf, "Index", index[i]);
            }
            var leafGroup = Ui.Add<LEVEL4.LeafGroup>(group);
            var blind = Ui.Add<LEVEL4.Blind>(Ui.Image("Blind", root, 0f, 0f, 100f, 100f, GameConfig.ColorRed, false));
            var solve = Ui.Add<LEVEL4.SolveData>(root, "leafGroup", leafGroup, "blind", blind);
            Ui.Add<LEVEL4.MainLogic>(root, "solveData", solve, "PatternIndex", 4);
            return root.gameObject;
        }
    }
}
