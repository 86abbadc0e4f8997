/*
 * A handle that can only be dragged vertically, kept within the parent height. Pointer down marks
 * it selected and records the touch's world position. Each drag moves it by the world-space change
 * since the last event, and pointer up clears the selection and asks SolveData whether the blind
 * finished. Only the left circle passes its movement to the blind, and only while SolveData
 * reports all required circles selected. Success flashes it white and fades it out, then triggers
 * the level clear through SolveData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

namespace LEVEL37
{
    public class Circle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;

        private RectTransform rect;
        private Image image;

        /// <summary>
        /// Set through Initialize; true only for the circle that drives the blind.
        /// </summary>
        private bool isLeft = false;

        private Vector2 limitTop;
        private Vector2 limitBottom;

        public bool IsSelected { get; private set; }

        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve, bool left)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            isLeft = left;

            if(rect != null)
            {
                limitBottom = limitTop = rect.anchoredPosition;
                // The limits keep the circle's full height inside the parent. Example: a parent
                // height of 1000 and a circle height of 100 give a top y of 450 and a bottom y of
                // -450.
                limitTop.y = solveData.GetParentSize().y / 2 - rect.sizeDelta.y / 2;
                limitBottom.y = limitTop.y * -1;
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if(rect != null)
            {
                Vector3 translate = new Vector3(0, offset.y, 0);
                rect.position += translate;
                // The offset is not passed to the blind when the circle hits a limit, so the blind
                // moves only while the circle moves freely.
                if(rect.anchoredPosition.y >= limitTop.y)
                {
                    rect.anchoredPosition = limitTop;
                }
                else if(rect.anchoredPosition.y <= limitBottom.y)
                {
                    rect.anchoredPosition = limitBottom;
                }
                else if(isLeft && solveData && solveData.IsAllCircleSelected())
                {
                    solveData.UpdateBlindPos(offset.y);
                }
            }
        }

        public void Success()
        {
            if(image != null)
            {
                Color originColor = image.color;
                image.color = ColorController.Instance.COLOR_WHITE;

                // The colour returns from white to the original over 1 second and then fades to
                // transparent over 1 second; only then does SuccessDone run. Both circles call
                // this, so SolveData.ClearLevel runs twice, and the isCleared flag in MainLogic
                // absorbs the second call.
                Sequence seq = DOTween.Sequence();
                seq.Append(image.DOColor(originColor, 1f))
                    .Append(image.DOFade(0, 1f).OnComplete(SuccessDone));
                
            }
        }

        private void SuccessDone()
        {
            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;

            if(solveData != null)
            {
                solveData.CheckBlindDone();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Dragging is ignored once the level is solved.
            if(solveData != null && solveData.IsSuccess)
            {
                return;
            }

            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(offset);

            // prevTouchPos is refreshed after every move, so each offset is a per-event delta
            // rather than a running total.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
