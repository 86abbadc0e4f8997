using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL77's prefab: Level76's two wheels under the clue "7" "4" (the two swap texts), to be read swapped.</summary>
    public static class Level77
    {
        public static GameObject Build() =>
            Level76.Board<LEVEL77.SolveData, LEVEL77.MainLogic, LEVEL77.Pattern, LEVEL77.NumberGroup, LEVEL77.NumberSlot, LEVEL77.TouchEvent, LEVEL77.Blind>(
                77, new[] { 4, 7 }, root => new object[] {
                    "swapText1", Ui.Text("Clue1", root, -100f, 400f, 100f, 100f, "7", Color.white),
                    "swapText2", Ui.Text("Clue2", root, 100f, 400f, 100f, 100f, "4", Color.white) });
    }
}
