/*
 * Level 36's entry point. Awake points the Canvas at the main camera, and Start publishes
 * PatternIndex to PlaySceneController and initializes SolveData. ClearEvent plays the clear sound,
 * then calls ClearLevel one second later.
 */
using UnityEngine;

namespace LEVEL36
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

        private void Awake()
        {
            // Needs a Canvas on the same GameObject; without one, GetComponent returns null and
            // the next line throws.
            Canvas thiscanvas = GetComponent<Canvas>();
            thiscanvas.worldCamera = Camera.main;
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
            // isCleared makes repeat calls no-ops, so the sound and the level clear happen once.
            if (isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            // Invoke looks the method up by its string name, so the string must match ClearLevel
            // exactly.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 36 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
