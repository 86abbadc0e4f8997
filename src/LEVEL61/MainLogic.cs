/*
 * Entry point for the level: Awake gives the canvas the main camera, and Start records the pattern
 * index with PlaySceneController and starts the SolveData chain. ClearEvent is guarded by
 * isCleared, so the clear sound and the delayed ClearLevel run only once.
 */
using UnityEngine;

namespace LEVEL61 {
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
            // Invoke looks the method up by name, so renaming ClearLevel stops the call without
            // any compile error.
            Invoke("ClearLevel", 1.0f);
        }

        private void ClearLevel() {
            Debug.Log("Level 61 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
