/*
 * A circle the player drags only sideways, paired with a second circle through SolveData. Pointer
 * down marks it selected and stores the pointer in world space. Each drag sends the horizontal
 * world delta to SolveData.UpdateCirclePos, which moves this circle and possibly its partner. On
 * pointer up it checks whether it sits on a box, has SolveData check both circles, and then clears
 * IsSelected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL47
{
    public class Circle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        private Vector2 prevTouchPos;

        public bool IsSelected { get; private set; }
        public bool IsSnapped { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void UpdatePos(float offset)
        {
            if (rect != null)
            {
                Vector3 updatePos = new Vector3(offset, 0f, 0f);
                rect.position += updatePos;
            }
        }

        public void Success()
        {
            if (image != null)
            {
                // Killing running tweens first keeps an earlier color tween from overriding the
                // white-to-red transition.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }

        public void CheckSnap()
        {
            // A raycast with a zero direction tests only the point at the circle's world position;
            // a hit on an object named exactly Box moves the circle onto that box's world position
            // and sets IsSnapped, and any other result clears it.
            RaycastHit2D hit = Physics2D.Raycast(rect.position, Vector2.zero);
            if (hit.collider && hit.collider.name.Equals("Box"))
            {
                Box box = hit.collider.GetComponent<Box>();
                if (rect != null)
                {
                    rect.position = box.GetPosition();
                    IsSnapped = true;
                }
            }
            else
            {
                IsSnapped = false;
            }
        }

        #region ==== EventSystem Listener (IPointerDownHandler...) ====
        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            CheckSnap();
            if (solveData != null)
            {
                solveData.CheckSnap();
            }
            IsSelected = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (solveData != null)
            {
                Vector2 touchPos = Camera.main.ScreenToWorldPoint(eventData.position);
                // Only modifyPos.x is forwarded, so vertical pointer movement is ignored.
                Vector2 modifyPos = touchPos - prevTouchPos;
                solveData.UpdateCirclePos(this, modifyPos.x);
                prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            }
        }
        #endregion
    }
}
