/*
 * Plays the level 72 success wobble on a group of UI objects, then hands on to SolveData to raise
 * the blind.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL72
{
    public class BalanceGroup : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
        }

        public void ClearEvent()
        {
            if(rect != null)
            {
                Quaternion prevRotation = rect.localRotation;
                Quaternion lPos = Quaternion.Euler(0, 0, 10);
                Quaternion rPos = Quaternion.Euler(0, 0, -10);

                // Tilts to +10° over 1 s, swings to −10° over 1.5 s, then returns to the starting
                // rotation over 1 s, 3.5 s in all; only the last step's completion raises the
                // blind.
                DOTween.Sequence()
                    .Append(rect.DORotateQuaternion(lPos, 1f).SetEase(Ease.InQuad))
                    .Append(rect.DORotateQuaternion(rPos, 1.5f).SetEase(Ease.InQuad))
                    .Append(rect.DORotateQuaternion(prevRotation, 1f).SetEase(Ease.InQuad).OnComplete(ClearEventDone));
            }
        }

        void ClearEventDone()
        {
            if(solveData != null)
            {
                solveData.ShowBlind();
            }
        }
    }
}
