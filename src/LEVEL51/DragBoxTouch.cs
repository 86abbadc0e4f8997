/*
 * Passes pointer down, up and drag events received on its own object straight to the DragBoxGroup
 * set by Initialize, and drops them if no group is set. The move mask and the slice mask both use
 * this class, so which mask is active decides which phase of the group's input handling is
 * reached.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL51
{
    public class DragBoxTouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private DragBoxGroup dragBoxGroup;

        public void Initialize(DragBoxGroup boxgroup)
        {
            dragBoxGroup = boxgroup;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (dragBoxGroup != null)
            {
                dragBoxGroup.OnPointerDown(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (dragBoxGroup != null)
            {
                dragBoxGroup.OnPointerUp(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (dragBoxGroup != null)
            {
                dragBoxGroup.OnDrag(eventData);
            }
        }
    }
}
