/*
 * A single target in the puzzle; it is solved when its NumberGroup reports a number equal to its
 * own Number.
 */
using UnityEngine;

namespace LEVEL9
{
    public class Pattern : MonoBehaviour
    {
        public int Number;

        [SerializeField]
        private NumberGroup numberGroup;

        private SolveData solveData;

        public int SelectedNumber { get; private set; }
        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (numberGroup != null)
            {
                numberGroup.Initialize(this);
            }

            // SelectedNumber is not assigned in this class, so this check runs with 0 and marks a
            // pattern whose Number is 0 as done at the start.
            UpdateNumber(SelectedNumber);
        }

        public void UpdateNumber(int number)
        {
            // A later scroll to a different number sets IsDone back to false; SolveData is asked
            // to check only when a match is made.
            IsDone = Number == number;

            if (IsDone && solveData != null)
            {
                solveData.CheckClear();
            }
        }
    }
}
