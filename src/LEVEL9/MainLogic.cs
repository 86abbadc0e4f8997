/*
 * Entry point for the level. Start records its pattern index with PlaySceneController and
 * initializes SolveData. ClearEvent acts only once and reports the level clear one second later.
 * It plays no sound, because SolveData plays the clear sound when the puzzle is solved.
 */
using UnityEngine;

namespace LEVEL9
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

            // Invoke calls ClearLevel by its name, so the method must keep this exact name.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 9 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
