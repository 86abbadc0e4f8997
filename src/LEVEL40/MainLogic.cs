/*
 * Starts and ends LEVEL40. Awake gives the Canvas the main camera, and Start stores PatternIndex
 * on PlaySceneController and initializes SolveData. ClearEvent, reached through
 * SolveData.ClearLevel, schedules the level clear one second later, and the isCleared flag makes
 * any later ClearEvent call do nothing.
 */
using UnityEngine;

namespace LEVEL40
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

        public void ClearLevel()
        {            
            Debug.Log("Level 40 Clear!");            
            PlaySceneController.Instance.LevelClear();
        }
    }
}
