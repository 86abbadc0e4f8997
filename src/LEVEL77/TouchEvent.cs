/*
 * Turns pointer input on the reel's touch area into reel movement. A drag start stops any snap
 * tween. Each drag step moves the reel by the pointer's world-space change and plays a tick when a
 * new slot reaches the snap point. The drag end snaps the reel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using BraviDex;
using DG.Tweening;

namespace LEVEL77
{
    public class TouchEvent : MonoBehaviour,
    IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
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
            if(numberGroup != null){
                numberGroup.StopSnap();
            }
            // Base for the first OnDrag offset.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if(numberGroup != null){
                numberGroup.UpdateSnapPos();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if(numberGroup != null){
                Vector2 offsetTouchPos = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
                numberGroup.UpdatePos(offsetTouchPos);
                if(numberGroup.IsChangedSnapNumber()){
                    AudioManager.Instance.PlaySound(AudioManager.Instance.scrollClip);
                }
            }
            // Refreshed after every step so each offset is the change since the last event, not
            // since the drag began.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
