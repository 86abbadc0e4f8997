/*
 * Entry point for LEVEL41. Awake assigns the main camera to the Canvas, and Start sets
 * PatternIndex on PlaySceneController and initializes SolveData. ClearEvent, which SolveData calls
 * once the last step succeeds, uses isCleared so that only its first call schedules LevelClear
 * after one second.
 */
using UnityEngine;

namespace LEVEL41
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        
        // ----------
        [SerializeField]
        private SolveData solveData = null;

        private bool isCleared = false;

        void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            /***
             * Variables Initialize
             */
            if(null != solveData)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if (true == isCleared) return;

            isCleared = true;

            Invoke("ClearLevel", 1.0f);
        }

        private void ClearLevel()
        {            
            Debug.Log("Level 41 Clear!");            
            PlaySceneController.Instance.LevelClear();
        }
    }
}
