/*
 * Sets up and finishes the level. Awake binds the Canvas on this object to the main camera. Start
 * records PatternIndex with PlaySceneController and hands itself to SolveData. ClearEvent reports
 * the clear once, one second later.
 */
using UnityEngine;

namespace LEVEL16
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            Canvas parentCanvas = GetComponent<Canvas>();
            parentCanvas.worldCamera = Camera.main;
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
            // Repeated clear reports return here, so LevelClear is scheduled at most once.
            if (isCleared) return;
            isCleared = true;
            // Invoke finds the method by its name string, so renaming ClearLevel breaks this call
            // without a compile error.
            Invoke("ClearLevel", 1f);
        }
        private void ClearLevel()
        {
            Debug.Log("Level 16 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
