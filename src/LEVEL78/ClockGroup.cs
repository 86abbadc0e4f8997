/*
 * Collects every Clock under this object at setup, keeps the given SolveData, and passes itself to
 * each Clock's Initialize.
 */
using UnityEngine;

namespace LEVEL78
{
    public class ClockGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Clock[] clockList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            clockList = GetComponentsInChildren<Clock>();

            foreach(Clock clock in clockList)
            {
                clock.Initialize(this);
            }
        }
    }
}
