/*
 * Entry point for level 52. Awake binds the canvas to the main camera, and Start publishes the
 * pattern index and initializes SolveData. The first ClearEvent plays the clear sound straight
 * away and schedules LevelClear 1 second later; the isCleared guard makes later calls do nothing.
 */
using UnityEngine;

namespace LEVEL52
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared;

        private void Awake()
        {
            var canvas = GetComponent<Canvas>();
            canvas.worldCamera = Camera.main;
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
            if (isCleared) return;
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke(nameof(ClearLevel), 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 52 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
