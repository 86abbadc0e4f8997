/*
 * Entry point of the level. At start it publishes its pattern index and initializes SolveData;
 * when SolveData reports both bars done, it plays the clear sound and reports the win to
 * PlaySceneController right away.
 */
using UnityEngine;

namespace LEVEL6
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
        
        public void ClearLevel()
        {
            // Each bar release can reach this point once the bars are done, so only the first call
            // counts.
            if(this.isCleared) return;
            
            this.isCleared = true;
            
            PlaySceneController.Instance.ClearSound();
            
            Debug.Log("Level 6 Clear!");

            //Win Event
            PlaySceneController.Instance.LevelClear();
        }
    }
}
