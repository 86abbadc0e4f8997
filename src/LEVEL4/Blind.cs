/*
 * Level 4's blind. On ShowBlind it grows to a square fifteen times its original width using an
 * ease-in-back tween, while its inner image fades out over 0.3 seconds. When the growth finishes,
 * it asks SolveData to clear the level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL4
{
    public class Blind : MonoBehaviour
    {
        [SerializeField] private Image innerImage;

        private SolveData solveData;
        private RectTransform rect;

        private Vector2 targetSize;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            if(rect != null)
            {
                // Both dimensions use the width, so a 100 by 60 blind targets 1500 by 1500.
                targetSize = new Vector2(rect.sizeDelta.x * 15f, rect.sizeDelta.x * 15f);
            }
        }

        public void ShowBlind()
        {
            if(rect != null)
            {
                // Ease.InBack dips slightly below the start size before growing, and ShowBlindDone
                // runs only after the full 1 second.
                rect.DOSizeDelta(targetSize, 1f).SetEase(Ease.InBack).OnComplete(ShowBlindDone);
            }

            if(innerImage != null)
            {
                innerImage.DOFade(0f, 0.3f);
            }
        }

        private void ShowBlindDone()
        {
            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
