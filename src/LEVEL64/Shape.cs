/*
 * Makes a draggable puzzle piece that snaps onto free dots. A press detaches it and brings it to
 * the front, and a drag moves it by the pointer's change in world position. A release snaps it to
 * a free dot under its centre; either way a Dot runs the group clear check. ShapeGroup initializes
 * each shape and snaps it once at start, and ClearEvent recolours every child image from white to
 * red.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BraviDex;

namespace LEVEL64
{
    public class Shape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private ShapeGroup shapeGroup;
        private RectTransform rect;
        private Image[] imageList;
        private Vector2 prevTouchPos;
        /// <summary>
        /// Dot held before the current press, so OnPointerUp can still run a clear check after a
        /// drop on empty space.
        /// </summary>
        private Dot prevDot;
        
        public Dot AttachedDot { get; set; }

        public void Initialize(ShapeGroup group)
        {
            shapeGroup = group;
            rect = GetComponent<RectTransform>();
            imageList = GetComponentsInChildren<Image>();
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 translation = new Vector3(offset.x, offset.y, 0f);
                rect.position += translation;
            }
        }

        public void SetPos(Vector3 pos)
        {
            if (rect != null)
                rect.position = pos;
        }

        public void ClearEvent()
        {
            foreach (Image image in imageList)
            {
                image.DOKill();
                Color color = ColorController.Instance.COLOR_WHITE;
                Color targetColor = ColorController.Instance.COLOR_RED;
                // Start and end colours take the image's own alpha, so translucent parts stay
                // translucent during the flash.
                color.a = targetColor.a = image.color.a;
                image.color = color;
                image.DOColor(targetColor, 1f);
            }
        }
        
        public void SnapToDot()
        {
            if (rect == null)
                return;
            
            // A zero-direction ray returns only the colliders overlapping the shape's centre
            // point.
            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
            
            foreach (RaycastHit2D hit in hits)
            {
                // Only colliders named Inner_Dot count and occupied dots are skipped; the first
                // free dot wins, and with none the shape stays unattached where it was dropped.
                if (!hit.collider.name.Equals("Inner_Dot"))
                    continue;

                Dot dot = hit.collider.GetComponent<Dot>();
                if (dot == null)
                    continue;
                if (dot.AttachedShape != null)
                    continue;

                AttachedDot = dot;
                AttachedDot.UpdateAttachedShape(this);
                SetPos(AttachedDot.GetPosition());
                break;
            }
        }
        
        #region EventSystem

        public void OnPointerDown(PointerEventData eventData)
        {
            prevDot = AttachedDot;
            if (AttachedDot != null)
            {
                AttachedDot.AttachedShape = null;
                AttachedDot = null;
            }
            
            // Last among its siblings, the shape draws above the other pieces while dragged.
            transform.SetAsLastSibling();
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            SnapToDot();
            // A shape taken off a dot and dropped on no free dot changes the placement too, so the
            // clear is checked through the dot it left (re-setting that dot's current shape).
            if (AttachedDot == null && prevDot != null)
                prevDot.UpdateAttachedShape(prevDot.AttachedShape);
        }
        public void OnDrag(PointerEventData eventData)
        {
            // Moving by the change in pointer position keeps the grab offset instead of jumping
            // the shape's centre to the pointer.
            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
