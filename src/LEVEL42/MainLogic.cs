/*
 * Starts level 42 by publishing its pattern index and initializing the SolveData chain, then turns
 * the first clear report into a level clear one second later; isCleared makes later reports do
 * nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL42
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Start()
        {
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
            // Invoke finds ClearLevel by its name, so renaming that method needs this string
            // changed too.
            Invoke("ClearLevel", 1);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 42 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
