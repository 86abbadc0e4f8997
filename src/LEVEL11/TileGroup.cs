/*
 * Holds every Tile below it and decides when the board is solved. Initialize collects the tiles
 * and passes itself to each one, and tiles call CheckClear after each turn. The first time all
 * open sides match, every tile plays Success and the clear sound plays. Two seconds later,
 * SolveData is told the level is clear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL11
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
            foreach (Tile tile in tileList)
                tile.Initialize(this);
        }

        /// <summary>
        /// Called after every finished turn; IsDone then locks further clicks and checks.
        /// </summary>
        public void CheckClear()
        {
            if (IsDone == false && IsTileConnected())
            {
                IsDone = true;

                foreach (Tile tile in tileList)
                    tile.Success();

                PlaySceneController.Instance.ClearSound();
                Invoke(nameof(SuccessConnect), 2f);
            }
        }

        private void SuccessConnect()
        {
            if (solveData != null) solveData.ClearEvent();
        }

        private bool IsTileConnected()
        {
            // The check fails on any side that is open toward an empty slot, or that faces a
            // neighbor whose opposite side is closed. An empty list passes.
            foreach (Tile tile in tileList)
            {
                Tile left = GetTilebySlot(tile.SlotX - 1, tile.SlotY);
                Tile right = GetTilebySlot(tile.SlotX + 1, tile.SlotY);
                // Up is y + 1 and down is y - 1.
                Tile up = GetTilebySlot(tile.SlotX, tile.SlotY + 1);
                Tile down = GetTilebySlot(tile.SlotX, tile.SlotY - 1);

                if (tile.IsConnectLeft)
                {
                    if (left == null) return false;
                    if (left.IsConnectRight == false) return false;
                }

                if (tile.IsConnectRight)
                {
                    if (right == null) return false;
                    if (right.IsConnectLeft == false) return false;
                }

                if (tile.IsConnectUp)
                {
                    if (up == null) return false;
                    if (up.IsConnectDown == false) return false;
                }

                if (tile.IsConnectDown)
                {
                    if (down == null) return false;
                    if (down.IsConnectUp == false) return false;
                }
            }

            return true;
        }

        private Tile GetTilebySlot(int x, int y)
        {
            return GetTilebySlot(new Vector2(x, y));
        }
        /// <summary>
        /// A linear search with exact Vector2 equality, so slots must hold whole numbers for
        /// neighbors to be found. If two tiles share a slot, the first one wins.
        /// </summary>
        private Tile GetTilebySlot(Vector2 slot)
        {
            foreach (Tile tile in tileList)
            {
                if (tile.Slot.Equals(slot)) return tile;
            }
            return null;
        }
    }
}
