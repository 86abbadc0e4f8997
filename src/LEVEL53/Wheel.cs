/*
 * Lets the player drag a wheel in world space and, on release, fit it to the first tire whose
 * TireCollapse collider lies under the wheel's position. A fitted wheel tells the tire through
 * AttatchedWheel, snaps to the tire's centre, becomes its child so it follows the tire, and turns
 * its own collider off. Pressing a fitted wheel clears the link on both sides before the drag
 * starts.
 */
using System;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL53
{
    public class Wheel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private RectTransform rect;
        private Collider2D targetCollider;
        private Vector2 prevTouchPos;
        
        /// <summary>
        /// Kept in step with Tire.AttatchWheel: both are set together on fitting and cleared
        /// together on press.
        /// </summary>
        private Tire AttatchTire { get; set; }
        
        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<Collider2D>();
            AttatchTire = null;
        }
        
        private void EnableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }
        
        private void DisableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }
        
        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 posOffset = new Vector3(offset.x, offset.y, 0);
                rect.position += posOffset;
            }
        }
        
        private void UpdateAttatchTire()
        {
            if (rect == null)
            {
                return;
            }
            
            // Zero direction makes this a point query at the wheel's world position; colliders not
            // named TireCollapse, or whose parent lacks a Tire, are passed over.
            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.name.Equals("TireCollapse"))
                {
                    Tire tire = hit.collider.transform.parent.GetComponent<Tire>();
                    if (tire != null)
                    {
                        AttatchTire = tire;
                        AttatchTire.AttatchedWheel(this);
                        
                        DisableCollider();
                        
                        // The wheel takes the tire's world position, so it ends up centred on the
                        // tire wherever it was dropped.
                        rect.position = AttatchTire.GetPosition();
                        transform.SetParent(AttatchTire.transform);
                        return;
                    }
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (AttatchTire != null)
            {
                AttatchTire.AttatchWheel = null;
                AttatchTire = null;
            }
            
            transform.SetAsLastSibling();
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UpdateAttatchTire();
        }

        public void OnDrag(PointerEventData eventData)
        {
            // The drag moves by the change since the last event and then stores the new point, in
            // world units from the main camera, as in Tire.
            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
