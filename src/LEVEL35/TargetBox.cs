/*
 * The drop target: SolveData and DragBox read its world position. After all folds, Success
 * recolours it, grows it and then reports the level clear to SolveData.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace LEVEL35
{
    public class TargetBox : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void Success()
        {
            if (image != null)
            {
                // Stops running colour tweens without completing them, so the white-to-blue tween
                // starts from white.
                image.DOKill(false);
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1.0f).OnComplete(ProcessSuccess);
            }
        }

        private void ProcessSuccess()
        {
            if (rect != null)
            {
                // Grows the box fifteenfold over three seconds, for example from 100 by 100 to
                // 1500 by 1500, before the clear is reported.
                Vector2 targetsize = rect.sizeDelta * 15.0f;
                rect.DOSizeDelta(targetsize, 3.0f).OnComplete(SuccessDone);
            }
        }

        private void SuccessDone()
        {
            if (solveData != null)
                solveData.ClearLevel();
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;

            return Vector3.zero;
        }
    }
}
