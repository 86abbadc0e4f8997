/*
 * Entry point for the level. On Start it records its pattern index with PlaySceneController and
 * initializes SolveData, which sets up the board. When the board reports a clear, ClearEvent plays
 * the clear sound and passes the level clear to PlaySceneController one second later.
 */
using UnityEngine;

namespace LEVEL81
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            // Needs a Canvas on this GameObject and a camera tagged MainCamera.
            GetComponent<Canvas>().worldCamera = Camera.main;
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
            // isCleared makes repeated reports harmless: only the first one plays the sound and
            // schedules the clear.
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            // Invoke finds the method by its name, so renaming ClearLevel silently stops the level
            // from completing.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 81 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
