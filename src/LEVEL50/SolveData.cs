/*
 * Runs the square-snapping puzzle in one of two modes. If the single square field is set, that
 * square snapping to a free trigger clears the level at once. Otherwise every square in squareList
 * must have a trigger before they all snap to the goal. Once every goal trigger is used, the list
 * squares hide and the goal reveals its collapse square, whose match ends the level through Goal
 * and then ClearLevel.
 */
using System.Collections.Generic;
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

        [Header("[Game Data]")]
        [SerializeField] private Square square;
        /// <summary>
        /// Triggers listed here are initialized through the overload that takes no goal.
        /// </summary>
        [SerializeField] private List<GoalTrigger> goalTriggers;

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

            // Whether this single square is set decides which mode IsPossibleSnap and CheckAllSnap
            // use.
            if (square != null)
            {
                square.Initialize(this);
            }

            if (goalTriggers != null)
            {
                for (int i = 0; i < goalTriggers.Count; i++)
                {
                    goalTriggers[i].Initialize();
                }
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        private void CheckCollapse()
        {
            if (IsCollapsed())
            {
                if (targetGoal != null)
                {
                    targetGoal.SuccessCollapse();
                }

                // The list squares are hidden once the collapse square takes over.
                foreach (Square square in squareList)
                {
                    square.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// False when no goal is assigned, so the collapse never starts without one.
        /// </summary>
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
        /// per trigger. With the single square, a snap needs a square that is not yet snapped and a
        /// goal that no other square occupies.
        /// </summary>
        public bool IsPossibleSnap(Square square, GoalTrigger target)
        {
            if (this.square != null)
            {
                return square != null && square.SnappedTrigger == null && target != null && !target.IsUsed;
            }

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
        /// With a single square, any snap clears the level; the snap happens before the clear
        /// event.
        /// </summary>
        public void CheckAllSnap()
        {
            if (square != null)
            {
                if (square.SnappedTrigger != null)
                {
                    square.SnapToGoal();
                    // This path clears the level directly, without the goal's white-to-red flash.
                    levelData.ClearEvent();
                }

                return;
            }

            // No square runs SnapToGoal until every square in the list has a trigger.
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

        /// <summary>
        /// Reached from Goal after its colour tween ends, and handed on to MainLogic.
        /// </summary>
        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
    }
}
