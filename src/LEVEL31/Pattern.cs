/*
 * Holds the target Number for this pattern. NumberGroup reports the selected number through
 * UpdateNumber. When that number matches, IsDone becomes true and SolveData.CheckClear runs.
 * Success forwards to PatternGroup.
 */
using UnityEngine;

namespace LEVEL31
{
    public class Pattern : MonoBehaviour
    {
        public int Number;

        public int SelectedNumber { get; private set; }

        public bool IsDone { get; private set; }

        [SerializeField] private NumberGroup numberGroup;
        [SerializeField] private PatternGroup patternGroup;

        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (numberGroup != null)
                numberGroup.Initialize(this);

            // The initial check uses SelectedNumber's current value, so a pattern whose Number
            // already matches it starts done and triggers CheckClear.
            UpdateNumber(SelectedNumber);
        }

        public void UpdateNumber(int number)
        {
            // Recomputed on every update, so scrolling away from the target sets IsDone back to
            // false.
            IsDone = Number == number;

            if (IsDone && solveData != null)
                solveData.CheckClear();
        }

        public void Success()
        {
            if (patternGroup != null)
                patternGroup.Success();
        }
    }
}
