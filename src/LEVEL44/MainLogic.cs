/*
 * Starts level 44 by publishing its pattern index and initializing SolveData, then turns the first
 * clear report into LevelClear one second later; isCleared ignores any later report.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL44
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if(solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(isCleared)
            {
                return;
            }

            isCleared = true;
            // ClearLevel is found by its name, so a rename must update this string.
            Invoke("ClearLevel", 1);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 44 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
