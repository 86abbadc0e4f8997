/*
 * Starts level 43 and turns the first clear report into a level clear: the clear sound plays at
 * once and LevelClear follows one second later, while isCleared ignores repeats.
 */
using UnityEngine;
using BraviDex;
using UnityEngine.EventSystems;

namespace LEVEL43
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Awake()
        {
            // Runs in Awake, before Start, and needs a Canvas on this object; it gives that canvas
            // the main camera.
            this.GetComponent<Canvas>().worldCamera = Camera.main;
        }

        void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if(solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(isCleared)
            {
                return;
            }

            isCleared = true;

            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 43 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
