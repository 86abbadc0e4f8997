/*
 * Slides an image up from below the visible area when the clock puzzle is solved, then tints it
 * and reports the clear. Initialize records the authored position as the shown position and parks
 * the image one parent height lower. ShowBlind tweens it back over one second. When the tween
 * completes, the image is set to white, faded to blue, and SolveData.ClearLevel is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL20
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;

        private Image image;

        private RectTransform rect;

        private Vector2 hidePos;
        private Vector2 showPos;

        public void Initialize(SolveData solve)
        {
            this.solveData = solve;

            this.image = this.GetComponent<Image>();
            this.rect = this.GetComponent<RectTransform>();

            if (this.rect != null)
            {
                // Example: an authored y of 0 with a parent height of 1920 gives a hidden y of
                // -1920.
                this.showPos = this.rect.anchoredPosition;
                this.hidePos = this.showPos;
                this.hidePos.y -= solveData.GetParentSize().y;
                this.rect.anchoredPosition = this.hidePos;
            }
        }

        public void ShowBlind()
        {
            if (this.rect != null)
            {
                // ShowBlindDone runs only when the tween completes, so the clear is reported after
                // the slide has finished.
                this.rect.DOAnchorPos(this.showPos, 1f)
                    .SetEase(Ease.OutQuad).OnComplete(this.ShowBlindDone);
            }
        }

        private void ShowBlindDone()
        {
            if (this.image != null)
            {
                this.image.color = ColorController.Instance.COLOR_WHITE;
                this.image.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }

            if (this.solveData != null)
            {
                this.solveData.ClearLevel();
            }
        }
    }
}
