/*
 * Publishes the level's pattern index and initializes SolveData. The first ClearEvent waits one
 * second before reporting the level clear, and later ClearEvent calls do nothing.
 */
using UnityEngine;

namespace LEVEL33
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField]
        private SolveData solveData;

        private bool isCleared = false;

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
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            // Invoke looks up the private ClearLevel by its name string, so that name must not
            // change.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 33 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
