/*
 * Entry point for the level. On Start it publishes this level's pattern index to the play scene
 * controller and initializes the puzzle data, and it reports the level cleared one second after
 * the first clear event.
 */
using UnityEngine;

namespace LEVEL11
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;
        private bool isCleared = false;
        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if (solveData != null) solveData.Initialize(this);
        }

        public void ClearEvent()
        {
            // Later calls return here, so LevelClear runs only once.
            if (isCleared) return;
            isCleared = true;
            Invoke( nameof(ClearLevel) , 1f);
        }
        public void ClearLevel()
        {
            Debug.Log("Level 11 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
