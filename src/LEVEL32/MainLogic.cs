/*
 * Starts the level by publishing its pattern index to PlaySceneController and initializing
 * SolveData, which sets up the rest of the level. ClearEvent runs only once: it plays the clear
 * sound and reports the level clear one second later.
 */
using UnityEngine;

namespace LEVEL32
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField]
        private SolveData solveData;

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

            // Invoke finds the method by its name string, so renaming ClearLevel would stop the
            // report without a compile error.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 32 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
