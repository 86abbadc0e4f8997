/*
 * Acts as the movable marker inside a bar, and later as the handle that grows the fill. Initialize
 * derives symmetric vertical limits from the screen height and its own height. It also disables
 * raycasts, so pointer events reach the bar until SolveData enables them. UpdatePos, driven by the
 * bar, moves the token vertically and clamps it. Once raycasts are on, the token's own horizontal
 * drags become fill-scale offsets routed through BarGroup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL25
{
    public class BlankToken : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private BarGroup barGroup;
        private RectTransform rect;
        private Image image;

        private float limitMin;
        private float limitMax;

        private Vector3 prevTouchPos;

        public void Initialize(BarGroup group, float screenheight)
        {
            barGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            float tokenHeight = rect.rect.height;
            // Example: a screen height of 1000 and a token height of 100 give limits of +450 and
            // -450 for the anchored y.
            limitMax = (screenheight - tokenHeight) / 2;
            limitMin = limitMax * -1;

            // Starts as not raycastable, so pointer events fall through to the BarGroup until all
            // the bars line up.
            UpdateRayCast(false);
        }

        public void UpdateRayCast(bool value)
        {
            if (image != null)
                image.raycastTarget = value;
        }

        public void SetPos(float pos)
        {
            if (rect != null)
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, pos);
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 pos = new Vector3(0, offset.y, 0);
                // Moves in world space, then clamps in anchored space, so the limits hold whatever
                // the canvas scale.
                rect.position += pos;

                if (rect.anchoredPosition.y <= limitMin)
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, limitMin);

                if (rect.anchoredPosition.y >= limitMax)
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, limitMax);
            }
        }

        public float GetPos()
        {
            if (rect != null)
                return rect.anchoredPosition.y;

            return 0.0f;
        }

        /// <summary>
        /// World y, used to place the FillToken at the same height.
        /// </summary>
        public float GetWorldPos()
        {
            if (rect != null)
                return rect.position.y;

            return 0.0f;
        }

        public float GetHeightSize()
        {
            if (rect != null)
                return rect.rect.height;

            return 0.0f;
        }

        #region Pointer Event

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Input.mousePosition;
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            prevTouchPos = Vector3.zero;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Example: dragging 50 pixels to the right gives an offset of 0.05. A total of 1000
            // pixels takes the fill's x scale from 0 to 1.
            Vector3 pos = Input.mousePosition - prevTouchPos;

            if (barGroup != null)
            {
                // width par value is 0.001f
                float offset = pos.x / 1000;

                barGroup.UpdateFillTokenScale(offset);
            }

            prevTouchPos = Input.mousePosition;
        }

        #endregion
    }
}
