/*
 * Starts and ends the tile level. Awake gives the canvas the main camera. Start sets the pattern
 * index and initializes SolveData. ClearEvent, guarded by isCleared, calls ClearLevel once after a
 * one-second delay. No clear sound is played here, because TileGroup plays it on success.
 */
using UnityEngine;
using DG.Tweening;
using BraviDex;

namespace LEVEL68
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;
        [SerializeField]
        private SolveData solveData;
        private bool isCleared = false;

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
            if (isCleared) { return; }
            isCleared = true;
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 68 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
