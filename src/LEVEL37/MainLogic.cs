/*
 * Level 37's entry point. Awake points the Canvas at the main camera, and Start publishes
 * PatternIndex and initializes SolveData. ClearEvent does not play the clear sound;
 * SolveData.ClearEvent plays it when the blind is completed.
 */
using UnityEngine;

namespace LEVEL37
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

        private void Awake()
        {
            Canvas thiscanvas = GetComponent<Canvas>();
            thiscanvas.worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        /// <summary>
        /// Reached once from each circle's success animation through SolveData.ClearLevel; the flag
        /// lets only the first call schedule ClearLevel.
        /// </summary>
        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 37 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
