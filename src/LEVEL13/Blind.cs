/*
 * A bar the player slides sideways and stretches until it is wide enough, then releases to win.
 * Initialize records the starting size as the minimum width and sets move limits at half the
 * parent width on either side. Each frame until success, touch or mouse input becomes either a
 * horizontal move or a width change. UpdateSize works out the width needed at the current position
 * and sets IsDone when it is reached. Releasing while IsDone is true runs Success, which tints the
 * bar and then tells SolveData the level is clear.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL13
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;

        private RectTransform rect;
        private Image image;

        public bool IsDone { get; private set; }
        public bool IsSuccess { get; private set; }

        private Vector2 originSize;
        private Vector2 targetSize;

        private Vector2 limitLeft;
        private Vector2 limitRight;

        /// <summary>
        /// Vector2.zero means there is no earlier sample, so the first frame of a drag only records
        /// a position.
        /// </summary>
        private Vector2 prevTouchPos = Vector2.zero;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            if (rect != null)
            {
                originSize = targetSize = rect.sizeDelta;
                targetSize.x = solveData.GetParentSize().x;

                limitRight = limitLeft = rect.anchoredPosition;
                limitLeft.x = (solveData.GetParentSize().x / 2) * -1;
                limitRight.x = solveData.GetParentSize().x / 2;
            }
        }

        private void Update()
        {
            if (IsSuccess) return;
            if (Input.touchSupported)
            {
                UpdateTouch();
            }
            else
            {
                UpdateMouse();
            }
        }

        private void UpdateMouse()
        {
            // Holding both buttons resizes the bar by three times the horizontal drag; the left
            // button alone moves it.
            if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
            {
                if (prevTouchPos.Equals(Vector2.zero) == false)
                {
                    Vector2 deltaPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
                    UpdateSize(deltaPos.x * 3);
                }
                prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            else if (Input.GetMouseButton(0))
            {
                if (prevTouchPos.Equals(Vector2.zero) == false)
                {
                    Vector2 deltaPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
                    UpdateMove(deltaPos);
                }
                prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            else
            {
                // Success comes only on release, and only if the bar still covers the needed
                // width.
                if (IsDone) Success();
                prevTouchPos = Vector2.zero;
            }
        }

        private void UpdateTouch()
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);

                if (prevTouchPos.Equals(Vector2.zero) == false)
                {
                    Vector2 deltaPos = (Vector2)Camera.main.ScreenToWorldPoint(touch.position) - prevTouchPos;
                    UpdateMove(deltaPos);
                }
                prevTouchPos = Camera.main.ScreenToWorldPoint(touch.position);
            }
            else if (Input.touchCount == 2)
            {
                Touch touch1 = Input.GetTouch(0);
                Touch touch2 = Input.GetTouch(1);

                // Subtracting deltaPosition gives each finger's position in the previous frame.
                Vector2 prevPos1 = touch1.position - touch1.deltaPosition;
                Vector2 prevPos2 = touch2.position - touch2.deltaPosition;

                float prevDist = (prevPos1 - prevPos2).magnitude;
                float nowDist = (touch1.position - touch2.position).magnitude;

                // For example, spreading the fingers from 300 to 340 pixels gives (300 - 340) *
                // 0.5 = -20, so the width grows by 20 after the sign flip below.
                float distDelta = (prevDist - nowDist) * 0.5f;

                UpdateSize(distDelta * -1);
                // Cleared so that lifting one finger does not treat the pinch position as the
                // start of a drag.
                prevTouchPos = Vector2.zero;
            }
            else
            {
                if (IsDone) Success();
                prevTouchPos = Vector2.zero;
            }
        }

        public void UpdateMove(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, 0, 0);
                // The drag is applied in world space and then clamped in anchored space. Clamping
                // also puts y back to its starting value.
                rect.position += offsetPos;

                if (rect.anchoredPosition.x <= limitLeft.x)
                    rect.anchoredPosition = limitLeft;

                if (rect.anchoredPosition.x >= limitRight.x)
                    rect.anchoredPosition = limitRight;

                // The needed width changes with the position, so IsDone is checked again.
                UpdateSize(0);
            }
        }

        public void UpdateSize(float offset)
        {
            if (rect != null)
            {
                // The needed width grows with distance from the center. For example, with a parent
                // width of 1000 and anchored x 200, the target is (500 + 200) * 2 = 1400.
                if (solveData != null) targetSize.x = ((solveData.GetParentSize().x / 2) + Mathf.Abs(rect.anchoredPosition.x)) * 2;
                rect.sizeDelta += new Vector2(offset, 0);

                // Only the width is compared, but the whole original size is restored, height
                // included.
                if (rect.sizeDelta.x <= originSize.x)
                    rect.sizeDelta = originSize;

                if (rect.sizeDelta.x >= targetSize.x)
                {
                    rect.sizeDelta = targetSize;
                    IsDone = true;
                }
                else
                {
                    IsDone = false;
                }
            }
        }

        public void Success()
        {
            IsSuccess = true;
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1).OnComplete(SuccessDone);
            }
        }
        private void SuccessDone()
        {
            if (solveData != null) solveData.ClearLevel();
        }
    }
}
