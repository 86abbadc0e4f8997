/*
 * Starts level 80 by pointing the canvas at the main camera in Awake, then publishing PatternIndex
 * and initializing SolveData in Start. It reports LevelClear one second after the first
 * ClearEvent.
 */
using UnityEngine;

namespace LEVEL80
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

        void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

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
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 80 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
