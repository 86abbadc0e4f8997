/*
 * A curtain panel that starts outside the play area and slides in over two seconds once both
 * letters reach their goals. Only the left panel's finished slide tells SolveData to clear the
 * level, so the clear fires once for the pair.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL5
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;

        private RectTransform rect;

        private bool isLeft = false;

        private Vector2 originPos;

        private Vector2 targetPos;

        public void Initialize(SolveData solve, bool left)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            isLeft = left;

            if (rect != null)
            {
                // Only x changes, and y keeps the panel's placed anchor position. With a parent
                // width of 1080 the left panel starts at -1080 and slides to -540, while the right
                // one goes from 1080 to 540.
                targetPos = originPos = rect.anchoredPosition;
                if (isLeft)
                {
                    originPos.x = solveData.GetParentSize().x * -1.0f;
                    targetPos.x = solveData.GetParentSize().x / 2.0f * -1.0f;
                }
                else
                {
                    originPos.x = solveData.GetParentSize().x;
                    targetPos.x = solveData.GetParentSize().x / 2.0f;
                }

                rect.anchoredPosition = originPos;
            }
        }

        public void ShowBlind()
        {
            if (rect != null)
            {
                rect.DOAnchorPos(targetPos, 2.0f).OnComplete(ShowBlindDone);
            }
        }

        private void ShowBlindDone()
        {
            if (!isLeft)
            {
                return;
            }

            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        /// <summary>
        /// Jumps straight back to the hidden start position, with no tween.
        /// </summary>
        public void ResetBlind()
        {
            if (rect != null)
            {
                rect.anchoredPosition = originPos;
            }
        }
    }
}
