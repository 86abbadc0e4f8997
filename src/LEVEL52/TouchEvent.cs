/*
 * Catches pointer input on a full surface and turns drags into world-space offsets for the
 * MoveBox. Each release asks the box to check for the goal. Input before Initialize is ignored for
 * movement and goal checks, though a press still plays the click sound.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL52
{
    public class TouchEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private MoveBox moveBox;
        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve, MoveBox box)
        {
            moveBox = box;
        }

        private void UpdateBoxPos(Vector2 offset)
        {
            if (moveBox != null)
            {
                // The 2D offset is widened with z set to 0, so the box never moves in depth.
                moveBox.UpdatePos(new Vector3(offset.x, offset.y, 0f));
            }
        }

        #region EventHandler

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (moveBox != null)
            {
                // Runs on every release, so the goal is tested each time the player lets go.
                moveBox.CheckSnapToGoal();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            var dragoffset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3) prevTouchPos;
            UpdateBoxPos(dragoffset);
            // Stores the current pointer position so the next drag event moves by only the new
            // movement.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
