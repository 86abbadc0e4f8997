/*
 * Entry point of the level. Start publishes the pattern index and initialises SolveData.
 * ClearLevel is guarded so it runs once: it plays the clear sound, hides the SolveData object and
 * reports the clear to the scene controller straight away.
 */
using UnityEngine;

namespace LEVEL24
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = default;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if (isCleared == true) return;
            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Debug.Log($"Level 24 Clear!");
            if (solveData != null)
            {
                // Deactivating the object hides the puzzle and stops its components from updating
                // and taking input before the clear is reported.
                solveData.gameObject.SetActive(false);
            }

            PlaySceneController.Instance.LevelClear();
        }
    }
}
