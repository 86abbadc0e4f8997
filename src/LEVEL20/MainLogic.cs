/*
 * Starts level 20 by recording its pattern index and initializing SolveData, and finishes it when
 * SolveData reports a clear. The first report plays the clear sound and, one second later, tells
 * the scene controller the level is cleared.
 */
using UnityEngine;

namespace LEVEL20
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = this.PatternIndex;

            if (this.solveData != null)
            {
                this.solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            // Later reports are ignored, so the sound and the level clear happen only once.
            if (this.isCleared)
            {
                return;
            }

            this.isCleared = true;
            PlaySceneController.Instance.ClearSound();
            // Invoke finds the method by name, so the string must match ClearLevel.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 20 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
