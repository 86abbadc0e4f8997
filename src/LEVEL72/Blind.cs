/*
 * Holds a cover panel one parent height below its authored position. When ShowBlind is called, it
 * slides the panel back up over one second and then reports the level as cleared through
 * SolveData.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL72
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Vector2 originPos;
        private Vector2 targetPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = gameObject.GetComponent<RectTransform>();
            if (rect != null)
            {
                targetPos = originPos = rect.anchoredPosition;
                // The authored anchored position stays in targetPos as the end of the slide.
                originPos.y = solveData.GetParentSize().y * -1;

                rect.anchoredPosition = originPos;
            }
        }

        public void ShowBlind()
        {
            if (rect != null)
            {
                rect.DOAnchorPos(targetPos, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindDone);
            }
        }

        void ShowBlindDone()
        {
            if(solveData != null)
            {
                solveData.ClearEvent();
            }
        }
    }
}
