/*
 * Runs the path puzzle. The path starts at the root cell and grows by one orthogonal neighbour at
 * a time while the player drags from its current end. On release, the selected cells are compared
 * with clearSlots: an exact match starts the success animation, and any other result resets the
 * path to the root. PlaceGrid marks the current end. The shared state is LastGrid (the path end),
 * IsAllowDrag (set on press, cleared on release) and IsClear, which blocks new drags once the
 * puzzle is solved.
 */
using UnityEngine;

namespace LEVEL15
{
    public class GridGroup : MonoBehaviour
    {
        [SerializeField]
        private PlaceGrid placeGrid;
        [SerializeField]
        private Vector2[] clearSlots;

        private SolveData solveData;
        private GridBase[] gridList;
        private GridBase RootGrid
        {
            get;
            set;
        }
        private GridBase LastGrid
        {
            get;
            set;
        }
        public bool IsAllowDrag
        {
            get;
            private set;
        }
        public bool IsClear
        {
            get;
            private set;
        }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            // GetComponentsInChildren returns only active GridBase components, on this object and
            // below.
            gridList = GetComponentsInChildren<GridBase>();

            foreach (GridBase grid in gridList)
            {
                grid.Initialize(this);
                if (grid.IsRootGrid)
                {
                    // If several cells are flagged root, the last one found becomes RootGrid and
                    // LastGrid.
                    RootGrid = LastGrid = grid;
                }
            }

            if (placeGrid != null)
            {
                placeGrid.Initialize();
                if (RootGrid != null)
                {
                    placeGrid.ShowGrid(RootGrid.GetPosition(), true);
                }
            }
        }

        public void SelectGrid(GridBase grid)
        {
            // A press anywhere else, or any press after the solve, disables dragging until the
            // next press.
            IsAllowDrag = (IsClear ? false : grid.Equals(LastGrid));
        }
        public void EnterToGrid(GridBase grid)
        {
            if (IsAllowDrag == false) return;
            // Adjacency is measured against LastGrid, so the path grows only from its current end.
            if (IsNearGrid(grid) == false) return;

            // A cell already on the path cannot be entered again, except the root, which can be
            // re-entered and then becomes the path end.
            if (grid.IsSelected && grid.IsRootGrid == false) return;
            grid.SelectGrid();
            LastGrid = grid;

            if (placeGrid != null)
            {
                // The forced hide clears the old marker at once; it then reappears on the new cell
                // with its inner image fading in.
                placeGrid.HideGrid(true);
                placeGrid.ShowGrid(grid.GetPosition());
            }
        }
        public void CheckClear()
        {
            // A release without a valid drag start, such as after pressing a cell that is not the
            // path end, changes nothing.
            if (IsAllowDrag == false) return;

            // Cleared before the result is checked, so one release is evaluated only once.
            IsAllowDrag = false;
            if (IsSuccess())
            {
                ClearEvent();
            }
            else
            {
                ResetGrids();
            }
        }
        private bool IsSuccess()
        {
            // Example: with clearSlots {(0,0),(1,0)}, selecting (0,0) and (1,0) but not (2,0)
            // passes; also selecting (2,0), or leaving (1,0) unselected, fails.
            foreach (GridBase grid in gridList)
            {
                if (grid.IsSelected)
                {
                    if (IsExistClearSlot(grid.Slot) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    if (IsExistClearSlot(grid.Slot))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private bool IsExistClearSlot(Vector2 slot)
        {
            foreach (Vector2 clearSlot in clearSlots)
            {
                // Vector2.Equals compares components exactly, so inspector slot values must match
                // clearSlots precisely.
                if (clearSlot.Equals(slot))
                {
                    return true;
                }
            }
            return false;
        }
        private bool IsNearGrid(GridBase grid)
        {
            if (LastGrid == null) return false;

            // Only the four orthogonal neighbours qualify. From (2,3), the cells (2,4), (2,2),
            // (3,3) and (1,3) count, and the diagonal (3,4) does not.
            if (grid.SlotX == LastGrid.SlotX)
            {
                if (grid.SlotY == LastGrid.SlotY + 1
                    || grid.SlotY == LastGrid.SlotY - 1)
                {
                    return true;
                }
            }
            if (grid.SlotY == LastGrid.SlotY)
            {
                if (grid.SlotX == LastGrid.SlotX + 1
                    || grid.SlotX == LastGrid.SlotX - 1)
                {
                    return true;
                }
            }
            return false;
        }

        private void ClearEvent()
        {
            IsClear = true;

            if (placeGrid != null)
            {
                placeGrid.HideGrid();
            }

            foreach (GridBase grid in gridList)
            {
                if (grid.IsSelected)
                {
                    // Selected cells fade to red; the root's fade callback later asks SolveData to
                    // clear the level.
                    grid.SuccessGrid();
                }
                else
                {
                    grid.HideGrid();
                }
            }
            PlaySceneController.Instance.ClearSound();
        }
        public void ClearLevel()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        private void ResetGrids()
        {
            foreach (GridBase grid in gridList)
            {
                // The root stays selected, so the next attempt starts from it.
                if (grid.Equals(RootGrid)) continue;
                grid.UnSelectGrid();
            }

            if (placeGrid != null)
            {
                placeGrid.HideGrid(true);
                if (RootGrid != null)
                {
                    placeGrid.ShowGrid(RootGrid.GetPosition(), true);
                }
            }
            IsAllowDrag = false;
            // The path end returns to the root, so only a press on the root can start the next
            // drag.
            LastGrid = RootGrid;
        }
    }
}
