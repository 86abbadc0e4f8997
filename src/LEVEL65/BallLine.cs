/*
 * Works as a handle for the ball. Holding it turns on the ball's goal check, and dragging moves
 * the ball vertically through SolveData. Releasing stops the check and returns the ball to its
 * start, unless the goal has finished growing.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL65
{
    public class BallLine : MonoBehaviour
    {
        private SolveData solveData;
        private Ball targetBall;
        private BoxCollider2D targetCollider;
        private Vector3 prevTouchPos;
        
        public void Initialize(SolveData solve, Ball ball)
        {
            solveData = solve;
            targetBall = ball;
            targetCollider = GetComponent<BoxCollider2D>();
        }
        
        public void EnableCollider()
        {
            if (targetCollider != null)
                targetCollider.enabled = true;
        }
        
        public void DisableCollider()
        {
            if (targetCollider != null)
                targetCollider.enabled = false;
        }
        
        #region EventSystem

        public void OnTouchDown()
        {
            if (targetBall != null)
                targetBall.IsCheckingArea = true;
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        
        public void OnTouchUp()
        {
            if (targetBall != null)
                targetBall.IsCheckingArea = false;
            
            // ResetBallPos also shrinks the goal, so letting go before the goal finishes loses the
            // progress.
            if (solveData != null)
                solveData.ResetBallPos();
        }

        public void OnTouchDrag()
        {
            if (solveData != null)
            {
                float y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - prevTouchPos.y;
                Vector3 offset = new Vector3(0f, y, 0f);
                solveData.UpdateBallPos(offset);
            }
            // The previous position updates even without SolveData, so the next drag step measures
            // from the current pointer.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        
        #endregion
    }
}
