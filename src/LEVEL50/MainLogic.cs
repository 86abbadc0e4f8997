using UnityEngine;

namespace LEVEL50
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        
        [SerializeField]
        private SolveData solveData = null;
              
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
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            // The one-second delay gives Goal's colour tween and sound time before the level ends;
            // the guard blocks repeat calls.
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 50 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }
}
