/*
 * Level controller: Awake points the Canvas at the main camera, and Start publishes PatternIndex
 * and initializes SolveData. ClearEvent runs at most once and reports the clear one second later
 * through Invoke by name; it plays no sound itself, because SolveData plays the clear sound before
 * calling it.
 */
using UnityEngine;

namespace LEVEL48
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared;

        private void Awake()
        {
            Canvas canvas = GetComponent<Canvas>();
            canvas.worldCamera = Camera.main;
        }

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 48 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
