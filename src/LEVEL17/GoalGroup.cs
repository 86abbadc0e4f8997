using UnityEngine;

namespace LEVEL17
{
    public class GoalGroup : MonoBehaviour
    {
        private Goal[] goalList;
        
        /// <summary>
        /// Finds each active Goal on this object and its children and initializes each one with
        /// this group.
        /// </summary>
        public void Initialize(SolveData solve)
        {
            goalList = GetComponentsInChildren<Goal>();

            foreach (Goal goal in goalList)
            {
                goal.Initialize(this);
            }
        }
    }
}
