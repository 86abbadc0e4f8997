/*
 * Turns drags on a panel into horizontal moves of the basket cover. Each drag passes the
 * world-space delta since the previous pointer event to SolveData.UpdateCoverPos. Releasing calls
 * CheckCoverDone to test whether the cover is close enough to its target. The panel is inactive
 * until the ball reaches the goal.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL67
{
    public class TouchPanel : MonoBehaviour,
        IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
        }

        #region Drag Event 

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (solveData != null)
            {
                solveData.CheckCoverDone();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (solveData != null)
            {
                Vector2 offsetPos = ((Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos);
                solveData.UpdateCoverPos(offsetPos);
            }
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
