/*
 * Entry point of level 73: Start records the pattern index with PlaySceneController and
 * initializes SolveData, and ClearEvent ends the level one second later.
 */
using UnityEngine;

namespace LEVEL73
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if(solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            // isCleared keeps a second clear call from scheduling LevelClear again.
            if (isCleared) return;
            isCleared = true;

            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 73 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
