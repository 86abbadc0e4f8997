/*
 * Sets the canvas camera, publishes the level's pattern index and initializes SolveData. The first
 * ClearEvent waits one second before reporting the level clear, and later calls do nothing.
 */
using UnityEngine;

namespace LEVEL34
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField]
        private SolveData solveData;

        private bool isCleared = false;

        private void Awake()
        {
            // This requires a Canvas on this object. In camera or world render modes, a canvas
            // renders through and raycasts from its worldCamera, here the main camera.
            var canvas = GetComponent<Canvas>();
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
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 34 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
