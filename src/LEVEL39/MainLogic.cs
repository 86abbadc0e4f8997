/*
 * Level 39's entry point. Start publishes PatternIndex to PlaySceneController and initializes
 * SolveData. ClearEvent acts only once: it plays the clear sound and calls ClearLevel by name one
 * second later.
 */
using UnityEngine;

namespace LEVEL39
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
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Invoke("ClearLevel", 1f);
        }

        /// <summary>
        /// Private, but still reached through Invoke, which looks the method up by name.
        /// </summary>
        private void ClearLevel()
        {
            Debug.Log("Level 39 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
