/*
 * Entry point for level 51. Awake binds the canvas to the main camera, and Start publishes the
 * pattern index and initializes SolveData. ClearEvent is guarded by isCleared, so repeated calls
 * schedule only one LevelClear, which runs 1 second later through Invoke.
 */
using UnityEngine;

namespace LEVEL51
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
            Invoke(nameof(ClearLevel), 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 51 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
