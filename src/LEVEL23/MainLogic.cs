/*
 * Entry point of the level. Start publishes the pattern index and initialises SolveData.
 * ClearEvent marks the level cleared once, plays the clear sound and reports the clear to the
 * scene controller one second later.
 */
using UnityEngine;

namespace LEVEL23
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = default;

        [SerializeField] private SolveData solveData;
        bool isCleared;

        void Awake()
        {
            // Assigned in Awake, before Start, so the canvas already renders through the main
            // camera when the level initialises.
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            // The guard lets a repeated clear play the sound and schedule the report only once.
            if (isCleared == true) return;
            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            // Invoke finds the method by its name string, so renaming ClearLevel breaks the
            // delayed call without a compile error.
            Invoke("ClearLevel", 1f);
        }
        private void ClearLevel()
        {
            Debug.Log($"Level 23 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
