/*
 * Starts level 8 by pointing the canvas at the main camera, publishing PatternIndex and
 * initializing SolveData. It ends the level by reporting LevelClear one second after the first
 * ClearEvent; repeated calls are ignored.
 */
using UnityEngine;

namespace LEVEL8
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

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
            if(isCleared)
            {
                return;
            }

            isCleared = true;
            Invoke("ClearLevel", 1f);
        }

        /// <summary>
        /// Private, but still reached by the name-based Invoke above.
        /// </summary>
        private void ClearLevel()
        {
            Debug.Log("Level 8 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
