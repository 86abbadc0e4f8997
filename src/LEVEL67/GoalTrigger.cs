/*
 * Watches for a 2D trigger overlap by an object named Ball and reports it to SolveData, which then
 * enables the touch panel for the cover step.
 */
using UnityEngine;

namespace LEVEL67
{
    public class GoalTrigger : MonoBehaviour
    {
        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.name.Equals("Ball"))
            {
                if(solveData != null)
                {
                    solveData.SuccessBallToGoal();
                }
            }
        }
    }
}
