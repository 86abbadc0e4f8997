using UnityEngine;

namespace Host.Levels
{
    /// <summary>LEVEL80's prefab: a 3 x 2 ring of pipes, corners with a straight between them top and bottom, on Level75's board.</summary>
    public static class Level80
    {
        public static GameObject Build() =>
            Level75.Board<LEVEL80.Tile, LEVEL80.TileGroup, LEVEL80.SolveData, LEVEL80.MainLogic>(80, 3, 2, new object[] {
                LEVEL80.TILETYPE.CONER, 0, 0, "UR", LEVEL80.TILETYPE.STRAIT, 1, 0, "RL", LEVEL80.TILETYPE.CONER, 2, 0, "UL",
                LEVEL80.TILETYPE.CONER, 0, 1, "DR", LEVEL80.TILETYPE.STRAIT, 1, 1, "RL", LEVEL80.TILETYPE.CONER, 2, 1, "DL" });
    }
}
