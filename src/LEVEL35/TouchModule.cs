/*
 * Forwards pointer down, up and drag events on this object to the FoldingBox set by Initialize;
 * events that arrive before Initialize are dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL35
{
    //기능 : 폴딩박스 터치 대리자
    public class TouchModule : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private FoldingBox parentBox;
        /// <summary>
        /// FoldingBox.Initialize calls this, and FoldingBox.ResetData reactivates this object.
        /// </summary>
        public void Initialize(FoldingBox box)
        {
            parentBox = box;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (parentBox != null)
                parentBox.PointerDown(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (parentBox != null)
                parentBox.PointerUp(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (parentBox != null)
                parentBox.Drag(eventData);
        }
    }
}
