/*
 * Relays drag input to a NumberGroup. Starting a drag stops its snapping, each drag frame moves it
 * by the pointer's world-space movement since the previous frame, and releasing lets it snap
 * again. A click sound plays on every press, and a scroll sound plays whenever a drag frame
 * changes the snapped number.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL31
{
    public class TouchEvent : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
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
                // The offset is incremental because prevTouchPos is refreshed after every frame: a
                // pointer moving from world x 1.0 to 1.2 passes an x offset of 0.2.
                var offset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;
                numberGroup.UpdatePos(offset);

                if (numberGroup.IsChangedSnapNumber())
                {
                    AudioManager.Instance.PlaySound(AudioManager.Instance.scrollClip);
                }
            }

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
