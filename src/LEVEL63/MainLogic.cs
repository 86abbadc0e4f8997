/*
 * Entry point for the level: it gives the canvas the main camera, records the pattern index, and
 * initializes SolveData. ClearEvent plays the clear sound once and, after one second, calls
 * ClearLevel to finish the level.
 */
using UnityEngine;

namespace LEVEL63 {
    public class MainLogic : MonoBehaviour {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

        private void Awake() {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start() {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if(solveData != null) {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent() {
            if(isCleared)
                return;

            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            // The delayed call finds ClearLevel by its name string.
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel() {
            Debug.Log("Level 63 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
