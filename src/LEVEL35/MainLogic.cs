/*
 * Entry point for level 35. Start publishes the pattern index to the scene controller and
 * initializes SolveData. ClearEvent schedules the level clear once, one second later.
 */
using UnityEngine;

namespace LEVEL35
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
            
            if (solveData != null)
                solveData.Initialize(this);
        }

        public void ClearEvent()
        {
            if (isCleared)
                return;

            isCleared = true;

            // Invoke calls by method name, so renaming ClearLevel silently breaks the clear.
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 35 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
