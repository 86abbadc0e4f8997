/*
 * Wires the level's pieces together and decides the outcome. It initializes the static area, the
 * drag ball and the blind, and checks each frame whether the ball sits on the goal so it can drive
 * the blind. On a ball release it either clears the level through MainLogic or returns the ball to
 * its recorded spot.
 */
using UnityEngine;

namespace LEVEL49
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;

        [SerializeField]
        private RectTransform guideHeight = null;

        [Header("[Game Data]")]
        [SerializeField]
        private StaticArea staticArea = null;

        [SerializeField]
        private DragBall dragBall = null;

        [SerializeField]
        private Blind blind = null;

        private MainLogic levelData;

        public bool IsDone { get; private set; } // default set false

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            // The ball is initialized only when a static area exists, because it needs one for its
            // pivot and its count.
            if (staticArea != null)
            {
                staticArea.Initialize(this);
                if (dragBall != null)
                {
                    dragBall.Initialize(this, staticArea);
                }
            }

            if (blind != null)
            {
                blind.Initialize(this);
            }
        }

        private void Update()
        {
            // Grow and ungrow are called only when the overlap differs from the blind's current
            // state, not every frame; polling stops once the blind reports done.
            if (blind && dragBall)
            {
                if (blind.IsDone)
                {
                    return;
                }

                bool overlap = dragBall.IsOverlapToGoal();
                if (!blind.IsGrow && overlap)
                {
                    blind.GrowBlind();
                }

                if (blind.IsGrow && !overlap)
                {
                    blind.UnGrowBlind();
                }
            }
        }

        public void CheckClear()
        {
            // A release before the blind is done puts the ball back at the position stored when it
            // became draggable.
            if (blind && blind.IsDone)
            {
                ClearEvent();
            }
            else
            {
                if (dragBall != null)
                {
                    dragBall.ResetPos();
                }
            }
        }

        public void ClearEvent()
        {
            IsDone = true;
            ClearLevel();
        }

        private void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Both guide transforms must be assigned in the inspector; the width comes from one and
        /// the height from the other.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
