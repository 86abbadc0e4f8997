/*
 * Starts level 27 by recording the pattern index and initializing SolveData; the first ClearEvent
 * plays the clear sound and calls ClearLevel one second later, and later ClearEvent calls do
 * nothing.
 */
using UnityEngine;

namespace LEVEL27
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared = false;

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }
            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 27 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
