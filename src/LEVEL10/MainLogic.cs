/*
 * Level 10 entry point. Awake assigns the main camera to the canvas, and Start stores the pattern
 * index and initializes SolveData. The first clear report plays the clear sound and calls
 * ClearLevel one second later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL10
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        #region [Exposed Members]

        [SerializeField]
        SolveData solveData;

        #endregion

        #region [Private Members]

        bool isCleared;

        #endregion

        private void Awake()
        {
            Canvas canvas;

            canvas = GetComponent<Canvas>();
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
            // isCleared makes the clear sequence run only once, even if SolveData reports more
            // than once.
            if (isCleared == true)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 10 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
