/*
 * Starts the level by setting the canvas camera, reporting the pattern index and initializing
 * SolveData, and later handles the clear.
 */
using UnityEngine;

namespace LEVEL5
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
        /// The flag makes repeat calls no-ops; the sound plays now and LevelClear follows one
        /// second later via Invoke, which finds the private ClearLevel by its name string.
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

        private void ClearLevel()
        {
            Debug.Log("Level 5 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
