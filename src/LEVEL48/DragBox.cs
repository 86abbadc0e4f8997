/*
 * A freely dragged handle that moves the static box in the opposite direction. Pointer down stores
 * the pointer in world space. Each drag passes the world delta to SolveData.UpdateBoxPos, which
 * moves this box by the delta and the static box by its negation. Pointer up asks SolveData
 * whether the static box now sits on the dot, and Success fades the box out once the level is
 * solved.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL48
{
    public class DragBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 updatePos = new Vector3(offset.x, offset.y, 0f);
                rect.position += updatePos;
            }
        }

        public void Success()
        {
            if (image != null)
            {
                // The fade target is the current color with alpha 0, so the image flashes white
                // and then fades toward its own hue rather than to transparent white.
                Color clearPrevColor = image.color;
                clearPrevColor.a = 0f;

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(clearPrevColor, 1f);
            }
        }

        #region ==== EventSystem Listener (IPointerDownHandler...) ====
        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (solveData != null)
            {
                solveData.CheckSnapStaticBox();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (solveData != null)
            {
                Vector2 touchPos = Camera.main.ScreenToWorldPoint(eventData.position);
                Vector2 modifyPos = touchPos - prevTouchPos;

                // move DragBox & StaticBox
                solveData.UpdateBoxPos(modifyPos);
            }
            // The stored point advances even without SolveData, so the next delta stays
            // incremental.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
    }
}
