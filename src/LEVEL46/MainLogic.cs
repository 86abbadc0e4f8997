/*
 * Starts level 46 and turns the first clear report into LevelClear one second later; isCleared
 * ignores repeats, and this class plays no clear sound of its own.
 */
using UnityEngine;
using BraviDex;
using UnityEngine.EventSystems;

namespace LEVEL46
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared;

        void Awake()
        {
            // Awake runs before Start; a Canvas must sit on this object to receive the main
            // camera.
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

            Invoke("ClearLevel", 1);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 46 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
