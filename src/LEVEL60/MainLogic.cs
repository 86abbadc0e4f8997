/*
 * Entry point of the level. At start it publishes its pattern index and initializes SolveData.
 * When SolveData reports the clear, it plays the clear sound once and, one second later, reports
 * the win to PlaySceneController.
 */
using UnityEngine;

namespace LEVEL60
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        
        [SerializeField]
        private SolveData solveData;
        
        bool isCleared;
        
        private void Awake()
        {
            //To make the 'Touch' work, the Canvas Event Camera is set up according to Awake.
            GetComponent<Canvas>().worldCamera = Camera.main;
        }
        
        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = this.PatternIndex;
            
            if (solveData != null) solveData.Initialize(this);
        }
        
        public void ClearEvent()
        {
            // SolveData can report the clear more than once, so only the first call counts.
            if(this.isCleared) return;
            
            this.isCleared = true;
            
            //sound
            PlaySceneController.Instance.ClearSound();
            
            // Invoke finds ClearLevel by name, so renaming it breaks the delayed win.
            this.Invoke("ClearLevel", 1f);
        }
        
        public void ClearLevel()
        {
            Debug.Log("Level 60 Clear!");

            //Win Event
            PlaySceneController.Instance.LevelClear();
        }
    }
}
