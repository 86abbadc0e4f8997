/*
 * Serves as the scene entry: Awake gives the Canvas the main camera, and Start records
 * PatternIndex and initializes SolveData. ClearEvent reports the level clear once, one second
 * after the first call, and plays no sound itself.
 */
using UnityEngine;

namespace LEVEL3
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private SolveData solveData;

        private bool isCleared;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
                solveData.Initialize(this);
        }

        public void ClearEvent()
        {
            if (isCleared)
                return;

            isCleared = true;

            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 3 Clear!");

            PlaySceneController.Instance.LevelClear();
        }
    }
}
