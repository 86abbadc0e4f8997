/*
 * One target digit. Number is the required value, and IsDone records whether the last number its
 * NumberGroup reported equals it. Each matching report asks SolveData to check whether all
 * patterns are done.
 */
using UnityEngine;

namespace LEVEL16
{
    public class Pattern : MonoBehaviour
    {
        public int Number = 0;
        [SerializeField]
        private NumberGroup numberGroup;

        private SolveData solveData;
        public int SelectedNumber
        {
            get;
            private set;
        }
        public bool IsDone
        {
            get;
            private set;
        }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (numberGroup != null)
            {
                numberGroup.Initialize(this);
            }
            // SelectedNumber has a private setter that this class never assigns, so the start is
            // checked against 0; a pattern whose Number is 0 is done from the start.
            UpdateNumber(SelectedNumber);
        }

        public void UpdateNumber(int number)
        {
            // A later non-matching number sets IsDone back to false, but only matches trigger a
            // clear check.
            IsDone = (Number == number);

            if (solveData != null)
            {
                if (IsDone)
                {
                    solveData.CheckClear();
                }
            }
        }
    }
}
