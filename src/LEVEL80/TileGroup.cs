/*
 * Holds level 80's tiles and decides when the pipes are joined. Initialize finds the child Tiles
 * and initializes each one, which randomizes its rotation; every finished turn then calls
 * CheckClear. The grid counts as joined when each open side of each tile faces a neighbor whose
 * opposite side is open. Then every tile shows success, the clear sound plays, and SolveData is
 * told two seconds later. IsDone also blocks further tile clicks.
 */
using UnityEngine;

namespace LEVEL80
{
    public class TileGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Tile[] tileList;

        public bool IsDone { get; private set; } = false;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            tileList = GetComponentsInChildren<Tile>();

            foreach(Tile tile in tileList)
            {
                tile.Initialize(this);
            }
        }

        public void CheckClear()
        {
            // Two turns in flight both finish here; only the first to find the grid joined clears it.
            if(IsDone)
            {
                return;
            }

            if(IsTileConnected())
            {
                // Set before the effects run, so later CheckClear calls and clicks stop at once.
                IsDone = true;
                foreach(Tile tile in tileList)
                {
                    tile.Success();
                }

                PlaySceneController.Instance.ClearSound();
                // Invoke calls SuccessConnect by name after 2 s, which leaves time for the 1 s
                // fades.
                Invoke("SuccessConnect", 2f);
            }
        }

        private void SuccessConnect()
        {
            if(solveData != null)
            {
                solveData.ClearEvent();
            }
        }

        private bool IsTileConnected()
        {
            // An open side that faces the grid edge (no tile at that slot) fails the check. A
            // closed side facing an open one also fails, through the neighbor's own check.
            foreach(Tile tile in tileList)
            {
                Tile leftTile = GetTilebySlot(tile.SlotX - 1, tile.SlotY);
                Tile rightTile = GetTilebySlot(tile.SlotX + 1, tile.SlotY);
                // Up is y + 1, so slot y counts upward.
                Tile upTile = GetTilebySlot(tile.SlotX, tile.SlotY + 1);
                Tile downTile = GetTilebySlot(tile.SlotX, tile.SlotY - 1);

                if(tile.IsConnectLeft)
                {
                    if(leftTile == null || !leftTile.IsConnectRight)
                    {
                        return false;
                    }
                }

                if(tile.IsConnectRight)
                {
                    if(rightTile == null || !rightTile.IsConnectLeft)
                    {
                        return false;
                    }
                }

                if(tile.IsConnectUp)
                {
                    if(upTile == null || !upTile.IsConnectDown)
                    {
                        return false;
                    }
                }

                if(tile.IsConnectDown)
                {
                    if(downTile == null || !downTile.IsConnectUp)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private Tile GetTilebySlot(int x, int y)
        {
            return GetTilebySlot(new Vector2(x, y));
        }

        /// <summary>
        /// A linear search by exact Vector2 equality; it returns null off the grid and the first
        /// match if two tiles share a slot.
        /// </summary>
        private Tile GetTilebySlot(Vector2 slot)
        {
            foreach(Tile tile in tileList)
            {
                if(tile.Slot.Equals(slot))
                {
                    return tile;
                }
            }

            return null;
        }
    }
}

/// <summary>
/// Tile shapes; IsAllAnchorConnected treats STRAIT as unchanged by a 180° turn and every other
/// value as correct only at 0°.
/// </summary>
public enum TILETYPE
{
    STRAIT,
    CORNER,
    NONE
}
