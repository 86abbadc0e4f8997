/*
 * Holds editor references to the cover, ball, goal, two lines and touch panel, hands itself to
 * each in Initialize, and routes their events. Play moves in order. At step 1 the lines are pushed
 * together. SuccessCollapse then moves to step 2, tells the ball, and allows the lines to be
 * dragged as a pair. When the goal trigger fires, the touch panel is enabled. A cover released
 * near its target then reports the clear to MainLogic.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL67
{
    public class SolveData : MonoBehaviour
    {
        #region Editor

        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private BasketCover basketCover;
        [SerializeField]
        private Ball ball;
        [SerializeField]
        private GoalTrigger goalTrigger;
        [SerializeField]
        private DragLine leftLine;
        [SerializeField]
        private DragLine rightLine;
        [SerializeField]
        private TouchPanel touchPanel;

        #endregion

        #region Custom Values

        public int CurrentStep { get; set; }
        private MainLogic levelData;

        #endregion

        #region Initiator

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (basketCover != null) { basketCover.Initialize(this); }
            if (ball != null) { ball.Initialize(this); }
            if (goalTrigger != null) { goalTrigger.Initialize(this); }

            if (leftLine != null) { leftLine.Initialize(this, true); }
            if (rightLine != null) { rightLine.Initialize(this, false); }

            // The touch panel stays hidden until SuccessBallToGoal, so the cover cannot be dragged
            // before then.
            if (touchPanel != null) { touchPanel.Initialize(this); touchPanel.gameObject.SetActive(false); }

            // This is set after every child has initialized. DragLine checks for step 1 before it
            // reports the collapse.
            CurrentStep = 1;
        }

        public void SuccessCollapse()
        {
            if (leftLine != null) { leftLine.IsCollapseDone = true; }
            if (rightLine != null) { rightLine.IsCollapseDone = true; }
            if (ball != null) { ball.SuccessCollapse(); }
            CurrentStep = 2;
        }

        public void UpdateLinePos(Vector2 offset)
        {
            if (leftLine != null)
            {
                leftLine.UpdateStep2Pos(offset);
            }
            if (rightLine != null)
            {
                // The right line gets the mirrored x offset, so a drag of +5 moves the left line
                // by +5 and the right line by -5.
                rightLine.UpdateStep2Pos(new Vector2(offset.x * -1f, offset.y));
            }
        }

        public bool IsPossibleDragLines()
        {
            // The left line must be held. Without touch support one pointer is enough. With touch
            // support the right line must also be held, so two fingers are needed.
            if(leftLine == null || leftLine.IsSelected == false) { return false; }
            if (Input.touchSupported == false) { return true; }
            if (rightLine == null || rightLine.IsSelected == false) { return false; }
            return true;
        }

        public void SuccessBallToGoal()
        {
            if(touchPanel != null)
            {
                touchPanel.gameObject.SetActive(true);
            }
        }

        public void UpdateCoverPos(Vector2 offset)
        {
            if (basketCover != null)
            {
                basketCover.UpdatePos(offset);
            }
        }

        public void CheckCoverDone()
        {
            if (basketCover != null)
            {
                basketCover.CheckDone();
            }
        }

        public void ClearEvent()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Both guide rects must be assigned, because every child calls this during Initialize.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        #endregion
    }
}
