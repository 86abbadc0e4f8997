/*
 * Controls a mask that first animates open and later can be dragged shut. Initialize parks the
 * mask at x = 0 with an empty fill. ShowMask fills the image and slides it to its authored
 * position, and then SolveData shows the stars. Only after SolveData sets IsReadyClose can the
 * mask be dragged. Releasing it near x = 0 fades the inner image and calls SolveData.ClearEvent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL70
{
    public class GoalMask : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField] private Image innerImage;
        public bool IsReadyClose { get; set; } = false;

        private SolveData solveData;
        
        private RectTransform rect;
        private Image image;

        private Vector2 originPos;
        private Vector2 targetPos;

        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            if (rect != null)
            {
                // The position set in the editor becomes the open target. originPos keeps the same
                // y but x = 0, and the mask starts there. That same point is where it must be
                // returned to close it.
                originPos = targetPos = rect.anchoredPosition;
                originPos.x = 0;
                rect.anchoredPosition = originPos;
            }

            if (image != null)
                image.fillAmount = 0;
        }

        public void ShowMask()
        {
            if (image != null)
                image.DOFillAmount(1, 1.0f).OnComplete(OpenMask);
        }

        private void OpenMask()
        {
            if (rect != null)
                rect.DOAnchorPos(targetPos, 1.0f).SetEase(Ease.OutQuad).OnComplete(OpenMaskDone);
        }

        private void OpenMaskDone()
        {
            if (solveData != null)
                solveData.ShowStars();
        }
        
        #region <EventHandler>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Dragging is ignored until every star is placed, and again once the mask has closed.
            if (!IsReadyClose)
                return;
            
            // Drag deltas are measured in world units from the main camera. Each OnDrag moves the
            // mask by the change since the last event and then stores the new point.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!IsReadyClose)
                return;
            
            CheckCloseMask();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!IsReadyClose)
                return;

            var touchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            
            var offset = touchPos - (Vector3)prevTouchPos;
            
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
        
        #region <Drag Close Logic>
        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
                rect.position += new Vector3(offset.x, offset.y, 0);
        }

        private void CheckCloseMask()
        {
            if (rect != null)
            {
                var pos = rect.anchoredPosition;
            
                // Only x is checked, and the window is strictly between -10 and +10 of
                // originPos.x. For example, releasing at x = 7 closes the mask, while x = 12
                // leaves it where it was dropped, still draggable.
                if (pos.x > originPos.x - 10.0f && pos.x < originPos.x + 10.0f)
                {
                    rect.anchoredPosition = originPos;
                
                    // Turning this off and hiding the image stops any further drags. The
                    // one-second fade from white to grey then leads to the clear.
                    IsReadyClose = false;
                
                    if (image != null)
                        image.enabled = false;

                    if (innerImage != null)
                    {
                        innerImage.color = ColorController.Instance.COLOR_WHITE;
                        innerImage.DOColor(ColorController.Instance.COLOR_GREY, 1.0f).OnComplete(ClearLevel);
                    }

                    PlaySceneController.Instance.ClearSound();
                }
            }
        }
        #endregion

        private void ClearLevel()
        {
            if (solveData != null)
                solveData.ClearEvent();
        }

        public void Success()
        {
            // Scales the inner image tenfold over one second as the success visual.
            if (innerImage != null)
                innerImage.GetComponent<RectTransform>().DOScale(Vector3.one * 10.0f, 1.0f);
        }
    }
}
