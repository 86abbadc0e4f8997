/*
 * Plays the closing animation of the level with DOTween. Initialize makes the image transparent.
 * ShowBlind activates the object and fades it in over one second, then grows its size tenfold over
 * two seconds, then asks SolveData to clear the level. Each stage starts from the previous tween's
 * completion callback.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace LEVEL24
{
    public class CompleteBlind : MonoBehaviour
    {
        SolveData solveData;
        private RectTransform rect;
        private Image image;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            if (image != null)
            {
                Color color = image.color;
                color.a = 0f;
                image.color = color;
            }
        }

        public void ShowBlind()
        {
            gameObject.SetActive(true);
            if (image != null)
            {
                image.DOFade(1f, 1f).OnComplete(ShowBlindEvent);
            }
        }
        private void ShowBlindEvent()
        {
            if (rect != null)
            {
                // Kills any tween still running on the rect so the size tween starts from a
                // settled size.
                rect.DOKill();
                // Example: a size delta of 100 by 100 grows to 1000 by 1000.
                rect.DOSizeDelta(rect.sizeDelta * 10f, 2f).OnComplete(ShowBlindDone);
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
