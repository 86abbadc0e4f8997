/*
 * Drives a ball that the player must first turn around the static area's pivot and only then drag
 * freely. Each drag frame converts the pointer to world space and either rotates the ball by an
 * angle from GameConfig or moves it by the pointer delta, and full turns change the static area's
 * count. A release with the count at zero records the ball's position and switches it to free
 * dragging. From then on every release asks SolveData to check for a clear, which either finishes
 * the level or sends the ball back. Initialize must run before any pointer event, because dragging
 * reads the static area's pivot.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL49
{
    public class DragBall : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;

        private StaticArea staticArea;

        private RectTransform rect = null;

        private CircleCollider2D targetCollider = null;

        private Vector2 prevTouchPos;

        private Vector3 originPos;

        /// <summary>
        /// Rotation accumulated within the current press, in degrees and signed by direction; it
        /// resets on each full turn and on every release while rotating.
        /// </summary>
        private float increasedAngle = 0.0f;

        /// <summary>
        /// False while the ball is in rotating mode; it becomes true only on a release with the
        /// count at zero.
        /// </summary>
        private bool IsAllowMove { get; set; } // default set false

        private bool IsDone { get; set; } // default set false

        public void Initialize(SolveData solve, StaticArea staticarea)
        {
            solveData = solve;
            staticArea = staticarea;
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<CircleCollider2D>();
        }

        private void EnableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }

        private void DisableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        /// <summary>
        /// Rotates the ball around the pivot and turns each 360 degrees of accumulated rotation
        /// into one count step. Example: at -350, an offset of -15 gives -365, so IncreaseCount
        /// runs and the total drops to 0, discarding the 5 degree overshoot; a positive total calls
        /// DecreaseCount instead.
        /// </summary>
        private void UpdateAngle(float angleoffset)
        {
            increasedAngle += angleoffset;
            transform.RotateAround(staticArea.GetPivot(), Vector3.forward, angleoffset);
            if (Mathf.Abs(increasedAngle) >= 360.0f && staticArea != null)
            {
                if (increasedAngle < 0.0f)
                {
                    staticArea.IncreaseCount();
                }
                else
                {
                    staticArea.DecreaseCount();
                }

                increasedAngle = 0.0f;
            }
        }

        private void UpdateMove(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 distance = new Vector3(offset.x, offset.y, 0.0f);
                rect.position += distance;
            }
        }

        public void ResetPos()
        {
            if (rect != null)
            {
                rect.position = originPos;
            }
        }

        public bool IsOverlapToGoal()
        {
            if (rect != null)
            {
                // A ray with zero direction reports every 2D collider under the ball's centre; any
                // one named exactly Goal counts as an overlap.
                RaycastHit2D[] raycastHits = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in raycastHits)
                {
                    if (hit.collider.name.Equals("Goal"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Seeds the previous position so the first drag delta is measured from the press
            // point.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            if (!IsDone)
            {
                BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (IsDone)
            {
                return;
            }

            if (IsAllowMove)
            {
                if (solveData != null)
                {
                    solveData.CheckClear();
                }
            }
            else
            {
                // Partial turns do not carry over between presses; only 360 degree turns completed
                // within a single press change the count.
                increasedAngle = 0.0f;
                if (staticArea && staticArea.CurrentCount == 0)
                {
                    if (rect != null)
                    {
                        // ResetPos returns the ball to this position after any later release that
                        // does not clear the level.
                        originPos = rect.position;
                    }

                    IsAllowMove = true;
                }
                else
                {
                    IsAllowMove = false;
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsDone)
            {
                return;
            }

            if (IsAllowMove)
            {
                Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
                UpdateMove(offset);
            }
            else
            {
                float offset = GameConfig.GetAngleOffset(Camera.main.ScreenToWorldPoint(eventData.position), prevTouchPos, staticArea.GetPivot());
                UpdateAngle(offset);
            }

            // Stored after the move so the next frame's delta is relative to this frame, not to
            // the press point.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
