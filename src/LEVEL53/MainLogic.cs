/*
 * Entry point of the level: points the canvas at the main camera, records the pattern index with
 * the scene controller and starts the SolveData chain. The first clear report becomes a clear
 * sound, followed one second later by the level-clear call.
 */
using UnityEngine;

namespace LEVEL53
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
		
        [SerializeField] private SolveData solveData;
        
        private bool isCleared;

        private void Awake()
        {
            Canvas canvas = GetComponent<Canvas>();
            canvas.worldCamera = Camera.main;
        }
        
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
            // Reports after the first are dropped so the sound and LevelClear happen once.
            if (isCleared)
            {
                return;
            }
            
            isCleared = true;
            
            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1f);
        }
        
        private void ClearLevel()
        {
            Debug.Log("Level 53 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
