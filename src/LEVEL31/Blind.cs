/*
 * Plays a two-step blind animation and then reports the level clear. ShowBlind activates the blind
 * and widens it to the parent width over one second, keeping its height. It then grows to the full
 * parent size for another second, and finally calls SolveData.ClearLevel.
 */
using UnityEngine;

using DG.Tweening;

namespace LEVEL31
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
            if (rect && solveData)
            {
                gameObject.SetActive(true);

                // For example, with a 1080 by 1920 parent and a 0 by 100 blind, the first step
                // ends at 1080 by 100 and the second at 1080 by 1920.
                var targetSize = new Vector2(solveData.GetParentSize().x, rect.sizeDelta.y);

                rect.DOSizeDelta(targetSize, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindFinish);
            }
        }

        private void ShowBlindFinish()
        {
            if (rect && solveData)
            {
                var targetSize = solveData.GetParentSize();

                rect.DOSizeDelta(targetSize, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindDone);
            }
        }

        private void ShowBlindDone()
        {
            if (solveData != null)
                solveData.ClearLevel();
        }
    }
}
