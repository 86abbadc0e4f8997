/*
 * Serves as the entry point for level 25. Start registers the pattern index with
 * PlaySceneController and initializes SolveData. ClearLevel plays the clear sound and reports the
 * level clear.
 */
using UnityEngine;

namespace LEVEL25
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField] private SolveData solveData;
        [SerializeField] private GameObject fillToken;

        private bool isCleared = false;

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
                solveData.Initialize(this);
        }

        public void ClearLevel()
        {
            // The guard makes repeated calls harmless, so the sound and LevelClear happen once.
            if (isCleared)
                return;

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Debug.Log("Level 25 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
