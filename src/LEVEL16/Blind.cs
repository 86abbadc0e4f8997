/*
 * Covers the level in two one-second stages when it is cleared. ShowBlind activates the object and
 * widens it to the parent width at its current height, ShowBlindFinish then grows it to the full
 * parent size, and ShowBlindDone asks SolveData to clear the level. Initialize must set both the
 * RectTransform and SolveData, or ShowBlind does nothing.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL16
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
        }

        public void ShowBlind()
        {
            // Unity's bool conversion is false for destroyed objects as well as for null.
            if (rect && solveData)
            {
                this.gameObject.SetActive(true);

                // Example: with a 1080x1920 parent and a 0x40 blind, the blind tweens to 1080x40
                // and then to 1080x1920.
                Vector2 targetSize = new Vector2(
                    solveData.GetParentSize().x, rect.sizeDelta.y);

                rect
                    .DOSizeDelta(targetSize, 1f)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(ShowBlindFinish);
            }
        }
        private void ShowBlindFinish()
        {
            if (rect && solveData)
            {
                Vector2 targetSize = solveData.GetParentSize();
                rect
                    .DOSizeDelta(targetSize, 1f)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(ShowBlindDone);
            }
        }
        private void ShowBlindDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
