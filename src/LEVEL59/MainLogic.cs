/*
 * Entry point of the level. At start it publishes its pattern index to PlaySceneController and
 * initializes SolveData; when SolveData reports the clear, it waits one second and then tells
 * PlaySceneController the level is won.
 */
using UnityEngine;

namespace LEVEL59
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        
        [SerializeField]
        private SolveData solveData;

        private bool isCleared;
        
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
            // Repeated calls are ignored, so the win is reported only once.
            if(this.isCleared) return;
            
            this.isCleared = true;
            
            // Invoke looks the method up by name, so renaming ClearLevel breaks the delayed call.
            this.Invoke("ClearLevel", 1f);
        }
        
        private void ClearLevel()
        {
            Debug.Log("Level " + PatternIndex.ToString() + " Clear!");

            //Win Event
            PlaySceneController.Instance.LevelClear();
        }
    }
}
