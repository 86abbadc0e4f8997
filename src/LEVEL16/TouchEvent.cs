/*
 * Receives input for the number column. A press plays a click, and a drag start stops any snap
 * tween and records the pointer. Each drag step moves the column by the world-space delta and
 * plays a scroll sound when a new number crosses the snap point. A drag end snaps the column to
 * the number over the snap point.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL16
{
    public class TouchEvent : MonoBehaviour
        , IDragHandler, IPointerDownHandler, IBeginDragHandler, IEndDragHandler
    {
        private NumberGroup numberGroup;

        private Vector2 prevTouchPos;

        public void Initialize(NumberGroup group)
        {
            numberGroup = group;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (numberGroup != null)
            {
                numberGroup.StopSnap();
            }
            // Set at drag start so the first OnDrag delta is measured from where this drag began,
            // not from an earlier one.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            if (numberGroup != null)
            {
                numberGroup.UpdateSnapPos();
            }
        }
        public void OnDrag(PointerEventData eventData)
        {
            if (numberGroup != null)
            {
                // Example: a pointer moving from world y 1.0 to 1.3 moves the column up by 0.3,
                // subject to the clamp in UpdatePos.
                Vector2 dragDelta = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
                numberGroup.UpdatePos(dragDelta);

                if (numberGroup.IsChangedSnapNumber())
                {
                    AudioManager.Instance.PlaySound(AudioManager.Instance.scrollClip);
                }
            }
            // Updated after the move, so each step uses only the movement since the previous
            // event.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
