/*
 * Drags one UI handle vertically inside its parent and latches a direction once the handle nears
 * an end. Initialize records the start position and derives symmetric travel limits from the
 * parent and handle heights. OnDrag moves the handle by the pointer's vertical delta and clamps it
 * to those limits. Within the outer tenth of travel it snaps to the end and sets SliderDir to TOP
 * or BOTTOM. Releasing the handle reports to SlideData so it can evaluate the combined pattern.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using BraviDex;

namespace LEVEL22
{
    public class Slider : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SlideData slideData;
        private RectTransform rect;
        private float limitMin, limitMax;
        private Vector2 originPos;

        public bool IsSelected { get; private set; }
        /// <summary>
        /// Stays at the last end reached: moving back toward the middle does not return it to NONE,
        /// and only ResetData does.
        /// </summary>
        public SLIDERDIR SliderDir { get; private set; }
        public void Initialize(MainLogic logicdata, SlideData slidedata)
        {
            slideData = slidedata;
            rect = GetComponent<RectTransform>();
            this.SliderDir = SLIDERDIR.NONE;
            originPos = rect.anchoredPosition;

            float parentsize = transform.parent.GetComponent<RectTransform>().rect.height;
            float thissize = rect.rect.height;
            // Example: a parent height of 500 and a handle height of 100 give limits of +200 and
            // -200 in anchored units.
            limitMax = (parentsize - thissize) / 2f;
            limitMin = limitMax * -1f;
        }

        /// <summary>
        /// Returns TOP or BOTTOM when y is past 90 percent of the limit toward that end, otherwise
        /// NONE; with limits of ±200 the thresholds are 180 and -180.
        /// </summary>
        private SLIDERDIR GetSnapPos(Vector2 newpos)
        {
            if (rect != null)
            {
                float limitmax = limitMax * 0.9f;
                float limitmin = limitMin * 0.9f;

                if (newpos.y > limitmax)
                {
                    newpos.y = limitMax;
                    return SLIDERDIR.TOP;
                }

                if (newpos.y < limitmin)
                {
                    newpos.y = limitMin;
                    return SLIDERDIR.BOTTOM;
                }
            }

            return SLIDERDIR.NONE;
        }

        public void ResetData()
        {
            IsSelected = false;
            SliderDir = SLIDERDIR.NONE;
            if (rect != null)
            {
                rect.anchoredPosition = originPos;
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;

            if (slideData != null)
            {
                slideData.UnSelectSlider();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (slideData != null && slideData.IsPossibleDrag() == false)
            {
                return;
            }

            if (rect != null)
            {
                // Only the vertical component of the pointer delta is applied, so the handle never
                // moves sideways.
                Vector3 offset = new Vector3(0f, eventData.delta.y, 0f);
                rect.position += offset;

                Vector2 pos = rect.anchoredPosition;
                if (pos.y <= limitMin)
                {
                    pos.y = limitMin;
                }

                if (pos.y >= limitMax)
                {
                    pos.y = limitMax;
                }

                SLIDERDIR dir = GetSnapPos(pos);
                // The end position is forced only when the direction changes. Once latched, later
                // frames near that end keep the clamped pointer position instead.
                if (dir != this.SliderDir)
                {
                    if (dir == SLIDERDIR.TOP)
                    {
                        pos.y = limitMax;
                        this.SliderDir = SLIDERDIR.TOP;
                    }
                    
                    if (dir == SLIDERDIR.BOTTOM)
                    {
                        pos.y = limitMin;
                        this.SliderDir = SLIDERDIR.BOTTOM;
                    }
                }

                rect.anchoredPosition = pos;
            }
        }
    }
}
