/*
 * Starts level 45 and turns the first clear report into a level clear: the clear sound plays
 * immediately and LevelClear follows one second later, while isCleared makes repeated reports do
 * nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL45
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Start()
        {
            // The pattern index is published before SolveData initializes the circles.
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if(solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 45 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
