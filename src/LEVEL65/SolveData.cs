/*
 * Connects the level-65 parts. Initialize sets up the ball, then the line, which needs the ball,
 * then the goal. Ball and BallLine call here to move the ball, grow or shrink the goal, and reset
 * the ball. GoalGrow calls ClearEvent when fully grown, which disables the colliders, snaps the
 * ball onto the goal and tells MainLogic.
 */
using UnityEngine;

namespace LEVEL65
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]")]
        [SerializeField] private Ball ball;
        [SerializeField] private BallLine ballLine;
        [SerializeField] private GoalGrow goalGrow;
        
        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            if (ball != null)
            {
                ball.Initialize(this);
                if (ballLine != null)
                    ballLine.Initialize(this, ball);
            }
            if (goalGrow != null)
                goalGrow.Initialize(this);
        }
        
        public void EnableCollider()
        {
            if (ball != null)
                ball.EnableCollider();
            if (ballLine != null)
                ballLine.EnableCollider();
        }
        
        public void DisableCollider()
        {
            if (ball != null)
                ball.DisableCollider();
            if (ballLine != null)
                ballLine.DisableCollider();
        }
        
        public void IncreaseGoal()
        {
            if (goalGrow != null)
                goalGrow.IsGrow = true;
        }
        
        public void DecreaseGoal()
        {
            if (goalGrow != null)
                goalGrow.IsGrow = false;
        }

        public void UpdateBallPos(Vector3 offset)
        {
            if (ball != null)
                ball.UpdatePos(offset);
        }
        
        public void ResetBallPos()
        {
            // Once the goal is done, releasing the ball or line changes nothing, so the ball stays
            // on the goal.
            if (goalGrow && goalGrow.IsDone)
                return;
            DecreaseGoal();

            if (ball != null)
                ball.ResetPos();
        }

        public void ClearEvent()
        {
            DisableCollider();
            
            if (goalGrow && ball)
                ball.SnapPos(goalGrow.GetPosition());
            
            if (levelData != null)
                levelData.ClearEvent();
        }
        
        public Vector2 GetParentSize()
        {
            // Width comes from one guide and height from the other; GoalGrow turns them into its
            // target size.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
