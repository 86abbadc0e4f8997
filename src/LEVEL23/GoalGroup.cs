/*
 * Owns the two goal lines and turns them as a pair. The left line drives the rotation:
 * UpdateLineAngle turns it by the offset and the right line by the opposite offset, keeping the
 * two mirrored. The group also switches its own PolygonCollider2D on or off when the left line
 * asks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL23
{
    public class GoalGroup : MonoBehaviour
    {
        [SerializeField] private Line leftLine, rightLine;
        private PolygonCollider2D targetCollider;


        public void Initialize(SolveData solve)
        {
            targetCollider = GetComponent<PolygonCollider2D>();

            if (leftLine != null)
            {
                leftLine.Initialize(this, true);
            }

            if (rightLine != null)
            {
                rightLine.Initialize(this);
            }
        }

        public void UpdateLineAngle(float angleoffset)
        {
            if (leftLine != null)
            {
                leftLine.UpdateAngle(angleoffset);
            }

            if (rightLine != null)
            {
                // Example: an offset of 5 degrees turns the left line by +5 and the right line by
                // -5 around the z axis.
                rightLine.UpdateAngle(angleoffset * -1f);
            }
        }

        public void DisableMaskCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        public void EnableMaskCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }

        public bool IsAllLineSelected()
        {
            if (leftLine == null || leftLine.IsSelected == false) return false;

            // Without touch support only one pointer exists, so holding the left line alone counts
            // as holding both; with touch, both lines must be held at once.
            if (Input.touchSupported == false) return true;
            if (rightLine == null || rightLine.IsSelected == false) return false;
            return true;
        }
    }
}
