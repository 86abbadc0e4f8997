/*
 * Starts a star-placing level and finishes it once. Awake ties the canvas to the main camera, and
 * Start gives the pattern index and this object to SolveData. SolveData's ClearEvent comes back
 * here and is turned into a delayed level clear.
 */
using UnityEngine;

namespace LEVEL70
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        [SerializeField] private SolveData solveData;

        private bool isCleared;
        
        #region <Initialize>
        private void Awake()
        {
            // Needs a Canvas on the same GameObject. The drag handlers also convert pointer
            // positions with Camera.main.
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (solveData != null)
                solveData.Initialize(this);
        }
        #endregion

        public void ClearEvent()
        {
            if (isCleared)
                return;

            isCleared = true;

            // The flag makes repeated calls do nothing, and the one second delay lets the success
            // animation play before LevelClear.
            Invoke(nameof(ClearLevel), 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 70 Clear!");
            
            PlaySceneController.Instance.LevelClear();
        }
    }
}
