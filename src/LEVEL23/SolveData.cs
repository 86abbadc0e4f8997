/*
 * Wires the level's pieces together. Initialize hands itself to the goal group and the ball.
 * ClearLevel, called by the ball on reaching the goal, plays the ball's success animation and
 * forwards the clear to MainLogic. GetParentSize reports a size built from two guide rects.
 */
using UnityEngine;

namespace LEVEL23
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private GoalGroup goalGroup;
        [SerializeField] private DragBall dragBall;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(goalGroup != null)
            {
                goalGroup.Initialize(this);
            }

            if (dragBall != null)
            {
                dragBall.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if (dragBall != null)
            {
                dragBall.Success();
            }

            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width comes from one guide and height from the other, so each guide only needs the
            // right dimension in the layout.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
