/*
 * Sets the canvas to render with the main camera, records the pattern index with the scene
 * controller and starts SolveData. The first clear report plays the clear sound and calls
 * LevelClear one second later. The flag makes later reports do nothing.
 */
using UnityEngine;
namespace LEVEL18 {
    public class MainLogic : MonoBehaviour {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared = false;
        //-------------------------------------------------
        private void Awake() {
            var canvas = GetComponent<Canvas>();
            canvas.worldCamera = Camera.main;
        }
        private void Start() {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if (solveData != null) {
                solveData.Initialize(this);
            }
        }
        public void ClearEvent() {
            // Only the first report passes, so the sound and LevelClear happen once.
            if (isCleared) return;
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke(nameof(ClearLevel), 1f);
        }
        void ClearLevel() {
            Debug.Log("Level 18 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
