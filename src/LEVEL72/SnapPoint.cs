/*
 * A drop target for shapes in level 72. It exposes its type and world position, and it lets the
 * shape occupying it switch its collider off and on so that other shapes' raycasts skip it.
 */
using UnityEngine;

namespace LEVEL72
{
    public class SnapPoint : MonoBehaviour
    {
        [SerializeField]
        private SNAPTYPE snap;

        private RectTransform rect;
        private Collider2D targetCollider;

        public SNAPTYPE SnapType { get { return snap; } }

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<Collider2D>();
        }

        public void EnableCollider()
        {
            if(targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }

        public void DisableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;

            // Before Initialize, or without a RectTransform, a snapping shape would be moved to
            // the world origin.
            return Vector3.zero;
        }
    }
}
