/*
 * Lets the player drag a UI square with the mouse and, on release, seat it on a goal trigger lying
 * under its centre. OnPointerDown stores the pointer's world position and raises the square above
 * its siblings. OnDrag moves the square by how far the pointer has moved since the last event.
 * OnPointerUp point-tests under the square with its own collider switched off, records or clears
 * SnappedTrigger, then asks SolveData to check every snap. SnapToGoal moves the square onto the
 * recorded trigger and marks that trigger used, and UnSnap releases it.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;

namespace LEVEL50
{
    public class Square : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private BoxCollider2D targetCollider;
        /// <summary>
        /// World position of the pointer at the last down or drag event, so each drag step moves
        /// the square only by the change since then.
        /// </summary>
        private Vector3 prevTouchPos;
        public GoalTrigger SnappedTrigger { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<BoxCollider2D>();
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

        private void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
            }
        }

        private void CheckGoal()
        {
            // A zero-direction raycast works as a point test at the square's centre and returns a
            // collider that contains that point.
            var hit = Physics2D.Raycast(rect.position, Vector2.zero);
            if (hit.collider && hit.collider.name.Equals("GoalTrigger"))
            {
                var goaltrigger = hit.collider.GetComponent<GoalTrigger>();
                // With the single square, a square that is already snapped is never re-snapped,
                // because IsPossibleSnap then requires SnappedTrigger to be null.
                if (goaltrigger != null && solveData && solveData.IsPossibleSnap(this, goaltrigger))
                {
                    SnappedTrigger = goaltrigger;
                }
            }
            else
            {
                // A release anywhere but over a goal trigger, including over empty space, frees
                // the trigger that was held before and clears SnappedTrigger.
                UnSnap();
            }
        }

        public void SnapToGoal()
        {
            if (SnappedTrigger == null) return;
            if (rect != null)
            {
                rect.position = SnappedTrigger.GetPosition();
            }

            // IsUsed stays true until UnSnap resets it on a later release away from a goal
            // trigger.
            SnappedTrigger.IsUsed = true;
        }

        private void UnSnap()
        {
            if (SnappedTrigger != null)
            {
                SnappedTrigger.IsUsed = false;
            }

            SnappedTrigger = null;
        }

        public void SuccessCollapse()
        {
            if (rect != null)
            {
                // Sets the scale back to exactly 1 on every axis, whatever scale the square had
                // before.
                rect.localScale = new Vector3(1f, 1f, 1f);
            }
        }

        #region SceneEvent

        public void OnPointerDown()
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The last sibling is drawn last, so the square being dragged appears on top of the
            // others.
            transform.SetAsLastSibling();
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp()
        {
            // With its own collider off, the point test in CheckGoal cannot return the square
            // itself; the collider is turned back on straight after.
            DisableCollider();
            CheckGoal();
            EnableCollider();
            if (solveData != null)
            {
                // CheckAllSnap runs after every release, whether the square snapped, unsnapped or
                // kept its trigger.
                solveData.CheckAllSnap();
            }
        }

        public void OnDrag()
        {
            // Example: the pointer moves from world (1, 2) to (1.5, 2), so the square shifts by
            // (0.5, 0).
            var dragoffset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
            UpdatePos(dragoffset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        #endregion
    }
}
