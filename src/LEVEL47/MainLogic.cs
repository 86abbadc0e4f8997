/*
 * Level controller: Awake points the Canvas at the main camera, and Start publishes PatternIndex
 * and initializes SolveData with itself. ClearEvent plays the clear sound and, one second later,
 * reports the clear through Invoke by method name.
 */
using UnityEngine;

namespace LEVEL47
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
            // Later calls return here, so repeated snap checks cannot clear the level twice.
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 47 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
