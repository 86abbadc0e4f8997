/*
 * Plays the closing wipe after a solve. ShowBlind activates the object and grows it to the
 * parent's width at its current height, then to the full parent size, each over 1 second. Only
 * then does it tell SolveData to clear the level.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL77
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            // Both tween steps need this rect and solveData, so nothing plays before Initialize.
            rect = GetComponent<RectTransform>();
        }

        public void ShowBlind()
        {
            if(rect && solveData){
                gameObject.SetActive(true);
                Vector2 targetSize = new Vector2(solveData.GetParentSize().x, rect.sizeDelta.y);
                rect.DOSizeDelta(targetSize, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindFinish);
            }
        }

        private void ShowBlindFinish()
        {
            if(rect && solveData){
                Vector2 targetSize = solveData.GetParentSize();
                rect.DOSizeDelta(targetSize, 1f).SetEase(Ease.OutQuad).OnComplete(ShowBlindDone);
            }
        }

        private void ShowBlindDone()
        {
            if(solveData != null){
                solveData.ClearLevel();
            }
        }
    }
}
