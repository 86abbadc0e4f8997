/*
 * Registers the pattern index and initializes SolveData on Start. When SolveData calls ClearLevel,
 * it reports the level clear at most once, with no delay.
 */
using UnityEngine;

namespace LEVEL57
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
            // Stops a second clear from playing the sound or reporting again.
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Debug.Log("Level 57 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
