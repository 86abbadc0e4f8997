/*
 * A blind that grows toward a square covering the parent area and can shrink back, with each tween
 * timed by the distance left to travel.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL49
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        private Vector2 targetSize;
        private Vector2 originSize;

        public bool IsGrow { get; set; }
        public bool IsDone { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if (rect != null)
            {
                Vector2 parentSize = solveData.GetParentSize();
                // The side is the parent's diagonal: a 600 by 800 parent gives 1000.
                float clacSize = Mathf.Sqrt(parentSize.x * parentSize.x + parentSize.y * parentSize.y);

                originSize = rect.sizeDelta;
                targetSize = new Vector2(clacSize, clacSize);
            }
        }

        public void GrowBlind()
        {
            IsGrow = true;

            if (rect != null)
            {
                rect.DOKill();
                // A full grow takes five seconds and a partial one proportionally less: with
                // targetSize.x 1000 and a current width of 500, the duration is 2.5 seconds. Only
                // a completed grow sets IsDone.
                float calmDuration = 5f * (targetSize.x - rect.sizeDelta.x) / targetSize.x;    // add Calm Adjust
                rect.DOSizeDelta(targetSize, calmDuration).OnComplete(GrowBlindDone);
            }
        }

        private void GrowBlindDone()
        {
            IsDone = true;
        }

        public void UnGrowBlind()
        {
            IsGrow = false;
            if (rect != null)
            {
                // Killing the grow tween also drops its OnComplete, so an interrupted grow never
                // sets IsDone.
                rect.DOKill();
                // The duration is based on the distance back to the original size: a blind grown
                // halfway shrinks in about one second.
                float calmDuration = 2f * (rect.sizeDelta.x - originSize.x) / targetSize.x;    // add Calm Adjust
                rect.DOSizeDelta(originSize, calmDuration);
            }
        }
    }
}
