/*
 * Handles one half of a two-part box. The left half never takes input. The right half can be
 * dragged only after the group sets IsSliced. When it is released over a collider named
 * "Trigger_Bottom", it is seated there and the group's Success runs. Success fades both halves
 * from white to blue, and only the left half's completion asks the group to start the blind.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL51
{
    public class DragBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private DragBoxGroup dragBoxGroup;
        private RectTransform rect;
        private Image image;
        private bool isLeft;
        private Vector2 prevTouchPos;
        /// <summary>
        /// Set by DragBoxGroup after a valid slice stroke, and cleared again once the half is
        /// seated; it gates all three pointer handlers.
        /// </summary>
        public bool IsSliced { get; set; }

        public void Initialize(DragBoxGroup boxgroup, bool left)
        {
            dragBoxGroup = boxgroup;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            isLeft = left;
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                var posoffset = new Vector3(offset.x, offset.y, 0f);
                rect.position += posoffset;
            }
        }

        /// <summary>
        /// Moves the pivot onto the target's world position, then adds half the target's sizeDelta
        /// in anchored space. For example, a target of 200 by 100 adds (100, 50).
        /// </summary>
        public void UpdateSnapPos(Vector3 offset, Vector2 targetsize)
        {
            if (rect != null)
            {
                rect.position += offset;
                rect.anchoredPosition += targetsize / 2f;
            }
        }

        private void CheckSnapToBottomTrigger()
        {
            if (rect != null)
            {
                // RaycastAll returns every collider containing the point, so other colliders
                // overlapping the box cannot hide the bottom trigger.
                var rays = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach (var ray in rays)
                {
                    if (ray.collider && ray.collider.name.Equals("Trigger_Bottom"))
                    {
                        var bottomrect = ray.collider.GetComponent<RectTransform>();
                        if (bottomrect != null)
                        {
                            var posoffset = bottomrect.position - rect.position;
                            UpdateSnapPos(posoffset, bottomrect.sizeDelta);
                        }

                        // The seated half takes no more input, so Success runs once.
                        IsSliced = false;

                        if (dragBoxGroup != null)
                        {
                            dragBoxGroup.Success();
                        }

                        break;
                    }
                }
            }
        }

        public void SplitBox()
        {
            if (rect != null)
            {
                var targetpos = rect.anchoredPosition;
                // Slides the half 20 units to the right over 1 second, opening a visible gap after
                // the slice.
                targetpos.x += 20f;
                rect.DOAnchorPos(targetpos, 1f).SetEase(Ease.OutQuad);
            }
        }

        public void Success()
        {
            if(image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f).OnComplete(SuccessDone);
            }
        }

        private void SuccessDone()
        {
            // Both halves run Success, but only the left one goes on, so the blind is started
            // once.
            if (!isLeft) return;
            if (dragBoxGroup != null)
            {
                dragBoxGroup.FinishBlind();
            }
        }
        
        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            // A missing RectTransform yields zero here, and zero height in GetHeight; that height
            // becomes the blind's offset through the group.
            return Vector3.zero;
        }

        public float GetHeight()
        {
            if (rect != null)
            {
                return rect.sizeDelta.y;
            }

            return 0f;
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            // The left half ignores input entirely, and the right half ignores it until it has
            // been sliced.
            if (isLeft) return;
            if (!IsSliced) return;
            
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (isLeft) return;
            if (!IsSliced) return;
            CheckSnapToBottomTrigger();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (isLeft) return;
            if (!IsSliced) return;
            
            // Moves by the pointer's world movement since the previous event, then stores the new
            // pointer position.
            var dragoffset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;
            UpdatePos(dragoffset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
