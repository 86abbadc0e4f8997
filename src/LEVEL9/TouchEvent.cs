/*
 * Turns pointer input on the wheel into scrolling of its NumberGroup, using Unity's EventSystem
 * handlers. A press plays a click, and a drag start stops any snap tween and records the pointer
 * in world space. Each drag step moves the group by the world-space change since the previous
 * step, and plays a scroll sound when a new slot reaches the snap point. Ending the drag snaps the
 * group to the slot over the snap point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL9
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
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (numberGroup != null)
            {
                numberGroup.StopSnap();
            }

            // World coordinates are used so the offset matches the group's world-space move in
            // UpdatePos.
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
                Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
                numberGroup.UpdatePos(offset);

                if (numberGroup.IsChangedSnapNumber())
                {
                    BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.scrollClip);
                }
            }

            // The reference point is updated after every step, so each call applies only the
            // movement since the previous one.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
