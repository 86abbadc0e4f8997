/*
 * Passes pointer presses on a part of the wheel to its parent Wheel, which runs the drag and the
 * angle check.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL7
{
    public class WheelPiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private Wheel wheelData;

        public void Initialize(Wheel wheel)
        {
            wheelData = wheel;
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            if (wheelData != null)
            {
                // The Wheel only registers pieces that are active when it initializes. A piece it
                // never registered keeps wheelData null and ignores all presses.
                wheelData.SetSelected(true);
                
                BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (wheelData != null)
                wheelData.SetSelected(false);
        }
    }
}
