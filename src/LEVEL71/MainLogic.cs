/*
 * Entry point of level 71: on Start it records the pattern index with PlaySceneController and
 * initializes SolveData, and ClearEvent plays the clear sound and finishes the level one second
 * later.
 */
using UnityEngine;

namespace LEVEL71
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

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
            // Guards against repeated clear calls so the sound and LevelClear happen only once.
            if (isCleared) return;

            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            // Invoked by method name, so renaming ClearLevel silently stops the clear.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 71 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
