using UnityEngine;

namespace LEVEL50
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;

        [SerializeField]
        private RectTransform guideHeight = null;

        [SerializeField]
        private Goal targetGoal = null;

        [SerializeField]
        private Square[] squareList = null;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if (targetGoal != null)
            {
                targetGoal.Initialize(this);
            }

            foreach (Square square in squareList)
            {
                square.Initialize(this);
            }
        }

        /// <summary>
        /// When every trigger is used, the snapped squares are hidden and the pinch square is shown
        /// in their place.
        /// </summary>
        private void CheckCollapse()
        {
            if (IsCollapsed())
            {
                if (targetGoal != null)
                {
                    targetGoal.SuccessCollapse();
                }

                foreach (Square square in squareList)
                {
                    square.gameObject.SetActive(false);
                }
            }
        }

        private bool IsCollapsed()
        {
            if (targetGoal != null)
            {
                return targetGoal.IsAllTriggerUsed();
            }

            return false;
        }

        /// <summary>
        /// A target is free unless another square has already snapped to it, which keeps one square
        /// per trigger.
        /// </summary>
        public bool IsPossibleSnap(Square square, GoalTrigger target)
        {
            foreach (Square eachsquare in squareList)
            {
                if (eachsquare.Equals(square))
                {
                    continue;
                }

                if (eachsquare.SnappedTrigger == null)
                {
                    continue;
                }

                if (eachsquare.SnappedTrigger.Equals(target))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Collapse is checked after every snap attempt, even when not all squares have snapped.
        /// </summary>
        public void CheckAllSnap()
        {
            if (IsAllSquareSnap())
            {
                foreach (Square square in squareList)
                {
                    square.SnapToGoal();
                }
            }

            CheckCollapse();
        }

        private bool IsAllSquareSnap()
        {
            foreach (Square square in squareList)
            {
                if (square.SnappedTrigger == null)
                {
                    return false;
                }
            }

            return true;
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
    }
}
