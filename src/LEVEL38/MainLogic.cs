/*
 * Level 38's entry point. Start publishes PatternIndex to PlaySceneController and initializes
 * SolveData. ClearEvent plays the clear sound once and calls ClearLevel one second later.
 */
using UnityEngine;

namespace LEVEL38
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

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
            // isCleared makes the clear happen once, even if ClearEvent is called again.
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 38 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
