/*
 * Serves as the scene entry: Awake gives the Canvas the main camera, and Start records
 * PatternIndex and initializes the shape group. ClearLevel runs once, with no delay. It plays the
 * clear sound, hides the shape group and reports the level clear.
 */
using UnityEngine;

namespace LEVEL30
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;

        [SerializeField] private ShapeGroup shapeGroup;

        private bool isCleared;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

            if (shapeGroup != null)
                shapeGroup.Initialize(this);
        }

        public void ClearLevel()
        {
            if (isCleared)
                return;

            isCleared = true;

            PlaySceneController.Instance.ClearSound();

            Debug.Log("Level 30 Clear!");

            if (shapeGroup != null)
                shapeGroup.gameObject.SetActive(false);

            PlaySceneController.Instance.LevelClear();
        }
    }
}
