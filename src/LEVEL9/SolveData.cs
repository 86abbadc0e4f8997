/*
 * Coordinates the level's patterns and its closing sequence. Each Pattern calls CheckClear when it
 * matches. Once all match, SuccessEvent flashes the background white, fades it back over one
 * second and plays the clear sound, and the fade's completion opens the blind through ClearEvent.
 * The Blind then calls ClearLevel, which forwards to MainLogic.ClearEvent, and Initialize must run
 * before any pattern reports.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL9
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private Image background;
        [SerializeField]
        private Blind blind;
        [SerializeField]
        private Pattern[] patternList;


        private MainLogic levelData;
        /// <summary>
        /// Keeps the success sequence from starting twice when patterns report again after the
        /// level is solved.
        /// </summary>
        private bool isDone;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (blind != null)
            {
                blind.Initialize(this);
            }

            foreach (Pattern pattern in patternList)
            {
                pattern.Initialize(this);
            }
        }

        /// <summary>
        /// Clears only when every pattern is done, and only once; an empty pattern list counts as
        /// cleared.
        /// </summary>
        public void CheckClear()
        {
            if (isDone == false && IsClearLevel())
            {
                isDone = true;
                SuccessEvent();
            }
        }

        private void SuccessEvent()
        {
            if (background != null)
            {
                // The current colour is kept so the fade returns to it after the white flash.
                // Without a background, ClearEvent is not reached from here.
                Color color = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;

                background.DOColor(color, 1f).OnComplete(ClearEvent);
            }

            PlaySceneController.Instance.ClearSound();
        }

        private bool IsClearLevel()
        {
            foreach (Pattern pattern in patternList)
            {
                if (!pattern.IsDone)
                {
                    return false;
                }
            }

            return true;
        }

        public void ClearEvent()
        {
            // Without a blind, the sequence ends here and MainLogic is not told.
            if (blind != null)
            {
                blind.ShowBlind();
            }
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
