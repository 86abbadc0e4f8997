/*
 * Handles one rotatable ring of the circle puzzle. The player drags to turn it around its own
 * position, and on release it snaps to 0 degrees if it lies within 10 degrees of an accepted
 * orientation, marking itself done. CircleGroup starts it, checks the puzzle after every release
 * and on success calls ClearEvent and later HideCircle. ClearEvent chains three tween stages by
 * OnComplete: ring colour, then dot fade and inner growth, then line recolouring.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL54
{
    public class Circle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// Number of orientations that count as solved: 1 accepts only 0, 2 adds 180, and 3 or more
        /// also add 90 and 270.
        /// </summary>
        [SerializeField] private int directionCount = 1;
        /// <summary>
        /// Picks the inner group's growth factor on clear: 3.5 instead of 2.5.
        /// </summary>
        [SerializeField] private bool isGrowing = false;
        [SerializeField] private RectTransform innerGroup = null;
        [SerializeField] private Image dotImage;
        
        private CircleGroup circleGroup;
        private RectTransform rect;
        private Image image;
        private Image[] innerLines;
        private Vector2 prevTouchPos;
        
        public bool IsDone { get; private set; }
        
        public void Initialize(CircleGroup group)
        {
            circleGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            // GetComponentsInChildren also returns this object's own Image, so the ring itself is
            // in this array.
            innerLines = GetComponentsInChildren<Image>();
            IsDone = false;
        }

        private void UpdateAngle(float offset)
        {
            if (rect != null)
            {
                // The Euler reading wraps into 0..360, so repeated offsets never pile up past a
                // full turn.
                rect.localRotation = Quaternion.Euler(0, 0, rect.localEulerAngles.z + offset);
            }
        }

        private void SnapAngle()
        {
            if (rect != null)
            {
                float angle = Mathf.Abs(rect.localEulerAngles.z);
                IsDone = false;

                // Each accepted band is ±10 degrees around its target and every match snaps to 0:
                // with directionCount 2 an angle of 185 becomes 0 and IsDone is true, while 30
                // stays 30 and IsDone stays false.
                if (angle < 10 || angle > 350)
                {
                    angle = 0f;
                    IsDone = true;
                }

                if (directionCount > 1)
                {
                    if (angle > 170 && angle < 190)
                    {
                        angle = 0f;
                        IsDone = true;
                    }

                    if (directionCount > 2)
                    {
                        if (angle > 80 && angle < 100)
                        {
                            angle = 0f;
                            IsDone = true;
                        }

                        if (angle > 260 && angle < 280)
                        {
                            angle = 0f;
                            IsDone = true;
                        }
                    }
                }

                rect.localRotation = Quaternion.Euler(0f, 0f, angle);
            }
        }
        
        public void ClearEvent()
        {
            if (image != null)
            {
                // The colour is forced to white first so the blue tween always starts from the
                // same colour.
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f).OnComplete(GrowLines);
            }
        }

        private void GrowLines()
        {
            if (dotImage != null)
            {
                dotImage.DOFade(0f, 1f);
            }
            
            if (innerGroup != null)
            {
                float growRate = 2.5f;
                if (isGrowing)
                {
                    growRate = 3.5f;
                }

                // Both axes scale by the rate over 2 seconds, e.g. a 100 by 100 group becomes 250
                // by 250, or 350 by 350 when isGrowing is set.
                innerGroup.DOSizeDelta(innerGroup.sizeDelta * growRate, 2f).OnComplete(GrowLineDone);
            }
        }
        
        /// <summary>
        /// Recolours every child image apart from the ring itself, the dot and the inner group.
        /// </summary>
        private void GrowLineDone()
        {
            foreach (Image item in innerLines)
            {
                // The array from Initialize includes the ring's own Image, which keeps its blue.
                if (item.Equals(image))
                {
                    continue;
                }
                
                if (item.Equals(dotImage))
                {
                    continue;
                }
                
                if (item.gameObject.Equals(innerGroup.gameObject))
                {
                    continue;
                }
                
                item.color = ColorController.Instance.COLOR_RED;
            }
        }
        
        public void HideCircle()
        {
            if (image != null)
            {
                // Killing first stops any colour tween still on the ring so it cannot override the
                // fade.
                image.DOKill();
                image.DOFade(0f, 0.5f);
            }
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            SnapAngle();

            if (circleGroup != null)
            {
                circleGroup.CheckClear();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (circleGroup && circleGroup.IsCleared)
            {
                return;
            }
            
            float offset = GameConfig.GetAngleOffset(Camera.main.ScreenToWorldPoint(eventData.position), prevTouchPos, transform.position);
            UpdateAngle(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
