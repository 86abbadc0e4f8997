/*
 * Drives the level-65 ball, which moves only vertically. Dragging the ball directly moves it, and
 * releasing sends it back to its start through SolveData. While the BallLine is held, Update
 * raycasts at the ball's position every frame. After about a second over the GoalArea object,
 * every frame tells SolveData to grow the goal; as soon as the ball leaves, it tells SolveData to
 * shrink it.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL65
{
    public class Ball : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private CircleCollider2D targetCollider;
        private Vector3 originPos;
        private Vector3 prevTouchPos;
        /// <summary>
        /// Seconds spent continuously over the goal, held at 1 once reached and reset to 0 when the
        /// ball leaves or is reset.
        /// </summary>
        private float increaseDelay;
        
        public bool IsCheckingArea { get; set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<CircleCollider2D>();
            if (rect != null)
                originPos = rect.position;
        }

        private void Update()
        {
            if (!IsCheckingArea)
                return;
            
            if (solveData != null)
            {
                // Ball and line colliders are off during the raycast so the ray reaches the goal
                // beneath them, then switched back on.
                solveData.DisableCollider();
                
                if (IsHittingGoal())
                {
                    // At 60 frames per second the delay reaches 1 after about 60 frames, and from
                    // then on every frame calls IncreaseGoal.
                    if (increaseDelay < 1f)
                        increaseDelay += Time.deltaTime;
                    else
                    {
                        solveData.IncreaseGoal();
                        increaseDelay = 1f;
                    }
                }
                else
                {
                    solveData.DecreaseGoal();
                    increaseDelay = 0f;
                }
                
                solveData.EnableCollider();
            }
        }

        private bool IsHittingGoal()
        {
            if (rect != null)
            {
                RaycastHit2D hit = Physics2D.Raycast(rect.position, Vector2.zero);
                // Only the first collider at the point is tested, so it must be the one named
                // GoalArea.
                if (hit.collider && hit.collider.name.Equals("GoalArea"))
                    return true;
            }
            return false;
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

        public void UpdatePos(Vector3 offset)
        {
            if (rect != null)
                rect.position += offset;
        }

        public void ResetPos()
        {
            if (rect != null)
                rect.position = originPos;
            increaseDelay = 0f;
        }

        public void SnapPos(Vector3 pos)
        {
            if (rect != null)
                rect.position = pos;
        }
        
        #region EventSystem

        public void OnTouchDown()
        {
            // Grabbing the ball itself stops goal checking; only holding the BallLine turns it on.
            IsCheckingArea = false;
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        
        public void OnTouchUp()
        {
            if (solveData != null)
                solveData.ResetBallPos();
        }
        
        public void OnTouchDrag()
        {
            float y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - prevTouchPos.y;
            Vector3 offset = new Vector3(0f, y, 0f);
            
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        
        #endregion
    }
}
