/*
 * Draws a panel that starts pushed off to the left and slides back to its editor position, then
 * asks SolveData to clear the level. Before BeginBlind runs, the panel's anchored x is minus the
 * parent width plus the given offset.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL51
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Vector2 originPos, targetPos;

        public void Initialize(SolveData solve, float offset)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                var parentsize = solveData.GetParentSize();
                originPos = targetPos = rect.anchoredPosition;
                // Example: parent width 1080 and offset 200 give a start x of -880.
                originPos.x = (parentsize.x - offset) * -1f;
                rect.anchoredPosition = originPos;
            }
        }

        public void BeginBlind()
        {
            gameObject.SetActive(true);
            if (rect != null)
            {
                // The slide takes 3 seconds with ease-out, and the level is cleared only when it
                // ends.
                rect.DOAnchorPos(targetPos, 3f).SetEase(Ease.OutQuad).OnComplete(BlindDone);
            }
        }
        
        private void BlindDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
