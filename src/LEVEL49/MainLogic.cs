/*
 * Entry point of the level: it points the canvas at the main camera, reports the pattern index to
 * PlaySceneController and starts SolveData, which initializes the remaining pieces.
 */
using UnityEngine;

namespace LEVEL49
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField]
        private SolveData solveData = null;

        private bool isCleared = false;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        /// <summary>
        /// The isCleared flag turns repeat calls into no-ops; the sound plays at once and
        /// LevelClear follows one second later through Invoke, which looks up ClearLevel by its
        /// name string.
        /// </summary>
        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 49 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
