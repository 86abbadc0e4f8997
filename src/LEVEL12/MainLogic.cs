/*
 * Entry point for the level. On Start it publishes the pattern index to the play scene controller
 * and initializes SolveData, and the first ClearEvent reports the level cleared one second later.
 */
using UnityEngine;

namespace LEVEL12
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
            if (solveData != null) solveData.Initialize(this);
        }

        public void ClearEvent()
        {
            // Repeat calls are ignored, so LevelClear runs only once.
            if (isCleared) return;
            isCleared = true;
            Invoke(nameof(ClearLevel), 1f);
        }
        private void ClearLevel()
        {
            Debug.Log("Level 12 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
