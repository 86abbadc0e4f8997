/*
 * A target square of the board. It reports its world position to snapping blocks and carries the
 * IsUsing flag that blocks set and clear.
 */
using UnityEngine;

namespace LEVEL57
{
    public class GridCell : MonoBehaviour
    {
        private RectTransform rect;
        public int Index { get; set; }

        public bool IsUsing { get; set; }

        public void Initialize(GridGroup group)
        {
            rect = GetComponent<RectTransform>();
            Index = transform.GetSiblingIndex();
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
