/*
 * Entry point for the level. On Start it registers its pattern index with the scene controller and
 * initializes SolveData, which sets up the tiles and goal. ClearEvent plays the clear sound once
 * and schedules ClearLevel one second later to report the clear.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL56
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;
        private bool isCleared;

        private void Awake()
        {
            // Throws if this object has no Canvas component.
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
            // Guards against repeated clears, so the sound and the delayed report each happen
            // once.
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            // Invoke looks the method up by name, so renaming ClearLevel silently breaks the
            // delayed clear.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 56 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
