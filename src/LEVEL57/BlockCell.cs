/*
 * One square of a draggable block piece. It finds the GridCell under its centre, snaps onto that
 * cell and marks it used, and frees the cell again on reset; BlockGroup drives these calls. Its
 * starting local position is kept so a failed drop can restore its place inside the piece.
 */
using UnityEngine;

namespace LEVEL57
{
    public class BlockCell : MonoBehaviour
    {
        private RectTransform rect;
        private Vector3 originPos;

        public GridCell TargetGrid { get; set; }

        public void Initialize(BlockGroup group)
        {
            rect = GetComponent<RectTransform>();
            // A local position, so it stays valid while the parent piece moves.
            originPos = transform.localPosition;
        }

        public GridCell PlaceGridCell()
        {
            if (rect != null)
            {
                // A zero-direction ray works as a point test. Only the first collider hit is
                // checked, and it must be named GridCell.
                RaycastHit2D hit = Physics2D.Raycast(rect.position, Vector2.zero);
                if (hit.collider && hit.collider.name.Equals("GridCell"))
                {
                    GridCell grid = hit.collider.GetComponent<GridCell>();
                    return grid;
                }
            }

            return null;
        }

        public void SnapToGrid()
        {
            if (TargetGrid && rect)
            {
                rect.position = TargetGrid.GetPosition();
                // GridGroup counts this flag to decide whether the level is clear.
                TargetGrid.IsUsing = true;
            }
        }

        public void ResetData()
        {
            if (TargetGrid != null)
            {
                TargetGrid.IsUsing = false;
                // Clearing the link lets the next drop choose a new cell.
                TargetGrid = null;
            }
        }

        public void ResetPos()
        {
            if (rect != null)
            {
                rect.localPosition = originPos;
            }
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }
    }
}
