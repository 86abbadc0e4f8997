/*
 * Coordinates the number-matching level. Initialize hands itself to the Blind and to each Pattern,
 * and each Pattern calls CheckClear when its number matches. Once all patterns are done, the
 * background flashes white and fades back to its own colour over one second. ClearEvent then
 * starts the blind animation, and when that ends ClearLevel tells MainLogic the level is cleared.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL16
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
        private bool isDone;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (blind != null)
            {
                blind.Initialize(this);
            }
            // A pattern that already matches may call CheckClear inside this loop, but patterns
            // not yet initialised still report IsDone false, so the check cannot pass early.
            foreach (Pattern pattern in patternList)
            {
                pattern.Initialize(this);
            }
        }

        public void CheckClear()
        {
            // The success runs once; later reports of a done pattern are ignored.
            if (isDone == false && IsClearLevel() == true)
            {
                isDone = true;
                SuccessEvent();
            }
        }
        private void SuccessEvent()
        {
            if (background != null)
            {
                // The current colour is saved so the flash ends on it.
                Color returnColor = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;
                background
                    .DOColor(returnColor, 1f)
                    .OnComplete(ClearEvent);
            }
            PlaySceneController.Instance.ClearSound();
        }
        private bool IsClearLevel()
        {
            // An empty patternList counts as cleared.
            foreach (Pattern pattern in patternList)
            {
                if (pattern.IsDone == false)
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
            // Width and height come from separate guides, and both must be assigned or this
            // throws; Blind reads this for its target size.
            return new Vector2(
                guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
