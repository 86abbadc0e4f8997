/*
 * Starts level 28 by recording the pattern index and initializing SolveData. The first ClearLevel
 * call plays the clear sound and reports the level cleared at once, because SolveData already
 * waits one second before calling it; later calls do nothing.
 */
using UnityEngine;

namespace LEVEL28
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

        public void ClearLevel()
        {
            if (isCleared)
            {
                return;
            }
            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            Debug.Log("Level 28 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
