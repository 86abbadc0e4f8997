/*
 * Entry point for LEVEL4. Awake points the Canvas at the main camera, and Start publishes
 * PatternIndex to PlaySceneController and initializes SolveData, which wires up the rest of the
 * level. ClearEvent is the single exit, and the isCleared flag lets only its first call schedule
 * LevelClear one second later.
 */
using UnityEngine;

namespace LEVEL4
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
            Debug.Log("Level 4 Clear!");            
            PlaySceneController.Instance.LevelClear();
        }
    }
}
