/*
 * Entry point of the circle level: binds the canvas to the main camera, records the pattern index
 * and starts SolveData. On the first clear report it calls LevelClear one second later.
 */
using UnityEngine;

namespace LEVEL54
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
            if (isCleared)
            {
                return;
            }
            
            isCleared = true;
            
            // No clear sound is played here because CircleGroup already played it when the puzzle
            // was solved.
            Invoke("ClearLevel", 1f);
        }
        
        private void ClearLevel()
        {
            Debug.Log("Level 54 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
