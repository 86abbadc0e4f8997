/*
 * Pairs a left and a right goal and holds the flags both goals read and write. Initialize hands
 * this group to each goal. IsSuccess decides whether placing letters succeeded. ResetLevel
 * forwards to SolveData, and ResetData clears the turned-on flag and both goals.
 */
using UnityEngine;

namespace LEVEL29
{
    public class GoalGroup : MonoBehaviour
    {
        /// <summary>
        /// Gates Goal.SelectGoal. It is set by SolveData.CheckClear and by Goal.TurnOnDone, and
        /// cleared by Goal.TurnOn.
        /// </summary>
        public bool IsReadyForClear { get; set; }
        public bool IsTurnedOn { get; set; }

        [SerializeField] private Goal leftGoal;
        [SerializeField] private Goal rightGoal;

        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (leftGoal != null)
                leftGoal.Initialize(this);

            if (rightGoal != null)
                rightGoal.Initialize(this);
        }

        public void ResetLevel()
        {
            if (solveData != null)
                solveData.ResetLevel();
        }

        /// <summary>
        /// IsReadyForClear is left unchanged here.
        /// </summary>
        public void ResetData()
        {
            IsTurnedOn = false;

            if (leftGoal != null)
                leftGoal.ResetData();

            if (rightGoal != null)
                rightGoal.ResetData();
        }

        /// <summary>
        /// A missing goal counts as failure. Both goals only need to be ON or OFF; they are not
        /// required to differ.
        /// </summary>
        public bool IsSuccess()
        {
            if (leftGoal == null || leftGoal.CompleteType == COMPLETETYPE.NONE)
                return false;

            if (rightGoal == null || rightGoal.CompleteType == COMPLETETYPE.NONE)
                return false;

            return true;
        }
    }
}
