/*
 * Wires up one level's blind and every pattern with a back reference to this object, then decides
 * when the level is solved. CheckClear is the entry point after a change. Once every pattern
 * reports IsDone, the background flashes white and fades back, each pattern plays its success and
 * the clear sound plays. When the fade ends the blind is shown, and ClearLevel passes completion
 * on to MainLogic.ClearEvent. Initialize must run first so the back references exist.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL31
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
        private bool isSuccess;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (blind != null)
            {
                blind.Initialize(this);
            }

            foreach (var pattern in patternList)
            {
                pattern.Initialize(this);
            }
        }

        /// <summary>
        /// Called after a pattern changes; the clear sequence starts once, when every pattern
        /// first reports done.
        /// </summary>
        public void CheckClear()
        {
            if (!isSuccess && IsClearLevel())
            {
                isSuccess = true;
                SuccessEvent();
            }
        }

        private void SuccessEvent()
        {
            if (background != null)
            {
                // The original color is saved before it is set to white, so the one-second tween
                // fades back to it. With no background, the completion callback never fires and
                // ClearEvent is not reached from here.
                var fromColor = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;
                background.DOColor(fromColor, 1f)
                    .OnComplete(ClearEvent);
            }

            foreach(var pattern in patternList)
            {
                pattern.Success();
            }

            PlaySceneController.Instance.ClearSound();
        }

        private bool IsClearLevel()
        {
            foreach (var pattern in patternList)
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
