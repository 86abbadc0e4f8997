/*
 * Sets the canvas to render with the main camera, gives the pattern index to the scene controller
 * and starts the puzzle through SolveData. The first clear report schedules LevelClear one second
 * later. Any later report is ignored by the flag. No sound plays here, because ShapeGroup has
 * already played the clear sound.
 */
using UnityEngine;
namespace LEVEL17 {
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
            // Guards against a second report, so LevelClear is scheduled only once.
            if (isCleared) return;
            isCleared = true;
            Invoke(nameof(ClearLevel), 1f);
        }
        void ClearLevel() {
            Debug.Log("Level 17 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
