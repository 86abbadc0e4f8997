/*
 * Holds one target digit and tracks whether its reel shows it; each time the reel settles,
 * UpdateNumber refreshes IsDone and, on a match, asks SolveData to check the level.
 */
using UnityEngine;

namespace LEVEL77
{
    public class Pattern : MonoBehaviour
    {
        public int Number;

        public int SelectedNumber { get; private set; }
        public bool IsDone { get; private set; }

        [SerializeField] private NumberGroup numberGroup;
        private SolveData solveData;
        

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            if(numberGroup != null){
                numberGroup.Initialize(this);
            }
            // SelectedNumber is never assigned, so this passes 0 and a pattern whose Number is 0
            // starts done.
            UpdateNumber(SelectedNumber);
        }

        public void UpdateNumber(int number)
        {
            IsDone = (Number == number);

            if(IsDone && solveData != null){
                solveData.CheckClear();
            }
        }
    }
}
