/*
 * Starts the level by pointing its canvas at the main camera, registering the pattern index with
 * PlaySceneController and initializing SolveData; later it turns the first clear request into a
 * delayed level clear.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL77
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared;

        private void Awake()
        {
            // Needs a Canvas on this object; the canvas then renders through the same camera
            // TouchEvent uses to convert pointer positions.
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if(solveData != null){
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            // Each matching release can reach this again, so the flag lets only the first request
            // through.
            if(isCleared){ return; }
            isCleared = true;
            // Called by name after 1 second, so renaming ClearLevel breaks it without a compile
            // error.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 77 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
