/*
 * A draggable piece made of BlockCell children. Pointer down brings it to the front and frees any
 * grid cells it held, and drags move it by the pointer delta. On pointer up it checks each cell:
 * if every one lies over a free GridCell, the cells snap onto them and SolveData checks for a
 * clear; otherwise the piece and its cells return to their start positions. Initialize must run
 * first so the cell list and start position exist.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL57
{
    public class BlockGroup : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private BlockCell[] blockList;

        private Vector3 originPos;
        public bool IsSnapped { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            blockList = GetComponentsInChildren<BlockCell>();
            foreach (BlockCell item in blockList)
            {
                item.Initialize(this);
            }

            if (rect != null)
            {
                // World position at initialization; ResetData restores it.
                originPos = rect.position;
            }
        }

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 dif = new Vector3(offset.x, offset.y, 0f);
                rect.position += dif;
            }
        }

        public bool IsSnapToGrid()
        {
            // Returns false at the first cell off the grid or over a used cell. Cells checked
            // before that keep their TargetGrid, which ResetData then clears.
            foreach (BlockCell item in blockList)
            {
                GridCell grid = item.PlaceGridCell();
                if (grid == null)
                {
                    return false;
                }

                if (grid.IsUsing)
                {
                    return false;
                }

                // The target is recorded here, but the cell is only marked used in SnapToGrid.
                item.TargetGrid = grid;
            }

            return true;
        }

        public void SnapToGrid()
        {
            foreach (BlockCell item in blockList)
            {
                item.SnapToGrid();
            }

            if (solveData != null)
            {
                // Checked after every successful snap, so placing the last piece triggers the
                // clear.
                solveData.CheckClear();
            }
        }

        public void ResetData()
        {
            if (rect != null)
            {
                rect.position = originPos;
            }

            // The cells go back to their places in the piece, undoing the shift of a snap.
            foreach (BlockCell item in blockList)
            {
                item.ResetPos();
            }

            ResetState();
        }

        public void ResetState()
        {
            foreach (BlockCell item in blockList)
            {
                item.ResetData();
            }
        }

        #region POINTER_METHOD

        public void OnPointerDown(PointerEventData eventData)
        {
            // Draws the picked piece above the other pieces.
            transform.SetAsLastSibling();
            // Frees the cells this piece occupied, so it can be dropped again, even back on its
            // old spot.
            ResetState();
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsSnapped = IsSnapToGrid();

            if (!IsSnapped)
            {
                ResetData();
            }
            else
            {
                SnapToGrid();
            }
        }
        
        public void OnDrag(PointerEventData eventData)
        {
            // Adds the pointer's screen-space delta since the last event straight to the world
            // position.
            UpdatePos(eventData.delta);
        }
        #endregion
    }
}
