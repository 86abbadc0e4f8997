/*
 * Entry point for the level. Start publishes the pattern index to the play scene controller and
 * initializes SolveData. The first ClearEvent plays the clear sound at once and reports the level
 * cleared one second later.
 */
using UnityEngine;

namespace LEVEL13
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
            // Repeat calls are ignored, so the sound and LevelClear run only once.
            if (isCleared) return;
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke( nameof(ClearLevel) , 1f );
        }
        private void ClearLevel()
        {
            Debug.Log("Level 13 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
