using DG.Tweening;
using UnityEngine;

namespace LEVEL34
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        private Vector2 targetSize;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if (solveData != null)
            {
                targetSize = solveData.GetParentSize();
            }
        }

        public void ShowBlind()
        {
            if (rect != null)
            {
                rect.sizeDelta = new Vector2(5f, 0f);

                // Start is (5, target height), so the first second grows the height only and the
                // second second widens to the target.
                var start = new Vector2(rect.sizeDelta.x, targetSize.y);

                rect.DOKill();

                var s = DOTween.Sequence();
                s.Append(rect.DOSizeDelta(start, 1f, false))
                    .Append(rect.DOSizeDelta(targetSize, 1f, false))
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
