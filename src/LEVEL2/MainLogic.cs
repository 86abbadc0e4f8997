/*
 * Records the pattern index with the scene controller and starts SolveData. On the first clear
 * report it plays the clear sound and calls LevelClear one second later. The flag drops any
 * repeated report, so the level is finished once.
 */
using UnityEngine;
namespace LEVEL2 {
    public class MainLogic : MonoBehaviour {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared = false;
        //-------------------------------------
        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if (solveData != null) {
                solveData.Initialize(this);
            }
        }
        public void ClearEvent () {
            if (isCleared) return;
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke(nameof(ClearLevel), 1f);
        }
        void ClearLevel() {
            Debug.Log("Level 2 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
