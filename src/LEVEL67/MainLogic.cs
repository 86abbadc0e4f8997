/*
 * Starts and finishes the level. Awake gives the canvas the main camera. Start registers the
 * pattern index and initializes SolveData. ClearEvent plays the clear sound once and schedules
 * ClearLevel one second later.
 */
using UnityEngine;
using DG.Tweening;
using BraviDex;

namespace LEVEL67
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField]
        private SolveData solveData;
        private bool isCleared = false;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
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
            // isCleared makes repeated clear reports do nothing.
            if (isCleared) { return; }
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            // Invoke finds ClearLevel by its name, so renaming that method breaks the delayed
            // clear.
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 67 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
