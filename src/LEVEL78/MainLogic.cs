/*
 * Starts level 78. Awake points the canvas at the main camera. Start publishes PatternIndex to
 * PlaySceneController and initializes SolveData with this object. ClearEvent is the single path to
 * finishing: it plays the clear sound and reports the level clear one second later.
 */
using UnityEngine;

namespace LEVEL78
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField] private SolveData solveData;

        private bool isCleared = false;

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
            // isCleared turns repeated clear calls into no-ops, so the sound and LevelClear happen
            // once.
            if(isCleared)
            {
                return;
            }

            isCleared = true;
            PlaySceneController.Instance.ClearSound();
            // Invoke looks up ClearLevel by its name, so renaming that method means changing this
            // string too.
            Invoke("ClearLevel", 1f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 78 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
