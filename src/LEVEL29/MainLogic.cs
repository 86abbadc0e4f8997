/*
 * Serves as the scene entry for this level. Awake gives the Canvas the main camera, and Start
 * records PatternIndex in PlaySceneController before initializing SolveData. ClearEvent plays the
 * clear sound only once, then reports the level clear one second later.
 */
using UnityEngine;

namespace LEVEL29
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
                solveData.Initialize(this);
        }

        public void ClearEvent()
        {
            if (isCleared)
                return;

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            // Invoke looks up ClearLevel by name, so renaming that method breaks the delayed
            // clear.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 29 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
