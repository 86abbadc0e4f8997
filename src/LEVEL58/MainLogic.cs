/*
 * On Start it registers the pattern index and initializes SolveData. ClearEvent plays the clear
 * sound once and reports the clear one second later through Invoke.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL58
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
            if (isCleared)
            {
                return;
            }
            isCleared = true;
            PlaySceneController.Instance.ClearSound();

            // Invoke finds the private ClearLevel by name, so the two names must match.
            Invoke("ClearLevel", 1f);
        }

        private void ClearLevel()
        {
            Debug.Log("Level 58 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
