/*
 * Entry point of the square level: records the pattern index and starts SolveData. On the first
 * clear report it calls LevelClear at once, since SquareGroup has already waited one second and
 * played the clear sound.
 */
using UnityEngine;

namespace LEVEL55
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
		
        [SerializeField] private SolveData solveData;
        
        private bool isCleared;

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            
            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }
        
        public void ClearLevel()
        {
            if (isCleared)
            {
                return;
            }
            
            isCleared = true;
            
            Debug.Log("Level 55 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
