/*
 * Rotates a pie piece by dragging and snaps it on release. OnPointerDown records the touch point
 * and plays a click. Each OnDrag adds the angle that GameConfig.GetAngleOffset returns between the
 * previous and current touch around the pie's position, and OnPointerUp snaps the angle and asks
 * SolveData to check all pies. Dragging stops working once the completion blind is shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using BraviDex;

namespace LEVEL44
{
    /// <summary>
    /// A pie piece the player rotates by dragging; it counts as done while last released close to
    /// upright.
    /// </summary>
    public class Pie : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;

        private RectTransform rect;
        private Vector2 prevTouchPos;

        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = this.GetComponent<RectTransform>();
            IsDone = false;
        }

        private void UpdateAngle(float offset)
        {
            if(rect != null)
            {
                // localEulerAngles.z comes back between 0 and 360; Quaternion.Euler accepts the
                // sum even when it falls outside that range.
                rect.localRotation = Quaternion.Euler(0, 0, rect.localEulerAngles.z + offset);
            }
        }

        private void SnapAngle()
        {
            if(rect != null)
            {
                float angle = rect.localEulerAngles.z;
                IsDone = false;

                // Within 10 degrees of upright counts as done and snaps to exactly 0. Example: 355
                // becomes 0 and done, while 15 stays 15 and is not done.
                if(angle < 10 || angle > 350)
                {
                    angle = 0;
                    IsDone = true;
                }

                rect.localRotation = Quaternion.Euler(0, 0, angle);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = eventData.position;
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            SnapAngle();

            if(solveData != null)
            {
                solveData.CheckSuccessPies();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if(solveData && solveData.IsGrowBlind())
            {
                return;
            }

            float angle = GameConfig.GetAngleOffset(eventData.position, prevTouchPos, transform.position);

            UpdateAngle(angle);
            prevTouchPos = eventData.position;
        }
    }
}
