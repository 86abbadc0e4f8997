/*
 * Drives a UI icon that follows pointer drags in world space and plays a two-stage success
 * animation. SolveData must call Initialize first, because that caches the RectTransform, the
 * Image and the SolveData reference. Success grows the icon to 1.3 times its size, then eases it
 * back to one while the colour fades from white to red. It then shrinks the icon to zero with an
 * InBack ease, and only when that second tween finishes does it ask SolveData to clear the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL14
{
    public class MainIcon : MonoBehaviour, IDragHandler, IPointerDownHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        /// <summary>
        /// World-space pointer position from the previous pointer event; each OnDrag moves the icon
        /// by the difference and then overwrites this value.
        /// </summary>
        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void Success()
        {
            if (rect != null)
            {
                // The scale is multiplied, not set, so an icon at scale 1 jumps to 1.3 and then
                // tweens back to exactly one.
                rect.localScale *= 1.3f;
                rect
                    .DOScale(Vector3.one, 1f)
                    .OnComplete(ProcessSuccess);
            }
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(
                    ColorController.Instance.COLOR_RED, 1f);
            }
        }
        private void ProcessSuccess()
        {
            if (rect != null)
            {
                rect
                    .DOScale(Vector3.zero, 1f)
                    .SetEase(Ease.InBack)
                    .OnComplete(SuccessDone);
            }
        }
        private void SuccessDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 pos = new Vector3(offset.x, offset.y, 0);
                // Only x and y move by the drag delta; z stays as it was.
                rect.position += pos;
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        public void OnDrag(PointerEventData eventData)
        {
            // Example: a previous point of (2, 1) and a current point of (2.5, 0.8) move the icon
            // 0.5 right and 0.2 down.
            Vector2 dragDelta = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(dragDelta);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
