/*
 * Starts level 26 by pointing the canvas at the main camera, recording the pattern index and
 * initializing SolveData, which initializes the circle group.
 */
using UnityEngine;

namespace LEVEL26
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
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

        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }
            // Guard so repeated clear reports play the sound and schedule the clear only once.
            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            // Invoke finds the method by its name string, so renaming ClearLevel breaks this call.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 26 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
