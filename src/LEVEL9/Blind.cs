/*
 * Animates a cover over the play area after a solve, then reports the level clear. ShowBlind first
 * stretches it to the full parent width at its current height, then grows it to the full parent
 * size. Each step takes one second with OutQuad easing. The second step's completion calls
 * SolveData.ClearLevel, and Initialize must run first because every step checks for the cached
 * rect and SolveData.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL9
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

                // Example: with a 1080×1920 parent and a 0×40 blind, this step targets 1080×40 and
                // the next one targets 1080×1920.
                Vector2 size = new Vector2(solveData.GetParentSize().x, rect.sizeDelta.y);
                rect.DOSizeDelta(size, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindFinish);
            }
        }

        private void ShowBlindFinish()
        {
            if (rect && solveData)
            {
                Vector2 size = solveData.GetParentSize();
                rect.DOSizeDelta(size, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindDone);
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
