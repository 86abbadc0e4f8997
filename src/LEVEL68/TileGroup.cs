/*
 * Collects every Tile under this object, initializes each one, and after each finished rotation
 * checks whether every open side meets a matching open side on the neighbouring tile. On success
 * it marks itself done, calls Success on each tile, plays the clear sound and reports to SolveData
 * two seconds later.
 */
using UnityEngine;

namespace LEVEL68
{
    public class TileGroup : MonoBehaviour
    {
        public bool IsDone { get; private set; }
        private SolveData solveData;
        private Tile[] tileList;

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
            if (IsTileConnected())
            {
                // IsDone makes Tile ignore further clicks.
                IsDone = true;
                foreach (Tile tile in tileList)
                {
                    tile.Success();
                }
                PlaySceneController.Instance.ClearSound();
                // Invoke finds SuccessConnect by its name.
                Invoke("SuccessConnect", 2.0f);
            }
        }

        private void SuccessConnect()
        {
            if (solveData != null)
            {
                solveData.ClearEvent();
            }
        }

        private bool IsTileConnected()
        {
            foreach (Tile tile in tileList)
            {
                // Neighbours are found by slot: x grows to the right and y grows upward, so up is
                // y + 1.
                Tile left = GetTilebySlot(tile.SlotX - 1, tile.SlotY);
                Tile right = GetTilebySlot(tile.SlotX + 1, tile.SlotY);
                Tile up = GetTilebySlot(tile.SlotX, tile.SlotY + 1);
                Tile down = GetTilebySlot(tile.SlotX, tile.SlotY - 1);

                // An open side passes only if the neighbour exists and is open back toward this
                // tile. An open side facing the edge or an empty slot fails. Closed sides need
                // nothing, so a board with no open sides, or with no tiles at all, passes.
                if (tile.IsConnectLeft)
                {
                    if (left == null || !left.IsConnectRight)
                    {
                        return false;
                    }
                }
                if (tile.IsConnectRight)
                {
                    if (right == null || !right.IsConnectLeft)
                    {
                        return false;
                    }
                }
                if (tile.IsConnectUp)
                {
                    if (up == null || !up.IsConnectDown)
                    {
                        return false;
                    }
                }
                if (tile.IsConnectDown)
                {
                    if (down == null || !down.IsConnectUp)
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

        private  Tile GetTilebySlot(Vector2 slot)
        {
            foreach (Tile tile in tileList)
            {
                // Compares the serialized slot vector exactly. A slot must hold whole numbers to
                // match the rounded coordinates built from SlotX and SlotY.
                if (tile.Slot.Equals(slot))
                {
                    return tile;
                }
            }
            return null;
        }
    }
}
