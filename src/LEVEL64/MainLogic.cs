/*
 * Starts the level-64 scene: Awake gives the Canvas the main camera, Start reports PatternIndex
 * and starts SolveData, and ClearEvent plays the clear sound and calls LevelClear one second
 * later.
 */
using UnityEngine;

namespace LEVEL64
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        
        [SerializeField] private SolveData solveData;
        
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
            // Repeat clear reports return here, so the sound and LevelClear happen once.
            if (isCleared)
                return;
            
            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            Invoke(nameof(ClearLevel), 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 64 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
