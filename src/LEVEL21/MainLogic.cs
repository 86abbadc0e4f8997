/*
 * Starts level 21 by recording its pattern index and initializing SolveData. The first ClearEvent
 * from SolveData schedules LevelClear on the scene controller one second later.
 */
using UnityEngine;

namespace LEVEL21
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField]
        private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            // Needs a Canvas on this object. Awake runs before Start, so the canvas has the main
            // camera before the level is initialized.
            Canvas myCanvas = GetComponent<Canvas>();
            myCanvas.worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = this.PatternIndex;

            if (this.solveData != null)
            {
                this.solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if (this.isCleared)
            {
                return;
            }

            this.isCleared = true;
            // SolveData has already played the clear sound and waited 0.5 seconds, so LevelClear
            // comes about 1.5 seconds after the curtain finishes.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 21 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
