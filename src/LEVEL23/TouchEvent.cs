/*
 * Receives pointer down, up and drag events on its own object and forwards each one unchanged to
 * the Line that registered it. This lets the touchable area be a separate object from the line
 * that rotates. Events that arrive before Initialize are dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL23
{
    public class TouchEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private Line targetLine;

        public void Initialize(Line line)
        {
            targetLine = line;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (targetLine != null)
            {
                targetLine.OnPointerDown(eventData);
            }
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if (targetLine != null)
            {
                targetLine.OnPointerUp(eventData);
            }
        }
        public void OnDrag(PointerEventData eventData)
        {
            if (targetLine != null)
            {
                targetLine.OnDrag(eventData);
            }
        }
    }
}
