/*
 * Lets the player drag a tire in world space and, once a wheel has been fitted to it, drop it onto
 * the car body's BodyCollapse point so it becomes a child of the body. Wheel fills AttatchWheel
 * through AttatchedWheel. Only then does releasing the tire try to attach it and ask SolveData to
 * recheck both tires. Pressing an attached tire unparents it first, and SolveData.IsClear blocks
 * input after the win.
 */
using System;
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL53
{
    public class Tire : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField] private GameObject collapsePoint;
        private SolveData solveData;
        private RectTransform rect;
        private Collider2D targetCollider;
        private Vector2 prevTouchPos;
        
        public Wheel AttatchWheel { get; set; }
        /// <summary>
        /// Set only by UpdateAttatchBody and cleared on the next press, so it is non-null while the
        /// tire sits on the body.
        /// </summary>
        public Body AttatchBody { get; private set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<Collider2D>();

            AttatchWheel = null;
        }
        
        public void DisableCollider()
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

        public void AttatchedWheel(Wheel wheel)
        {
            AttatchWheel = wheel;
            collapsePoint.SetActive(false);
        }
        
        public void RotateTire()
        {
            if (rect != null)
            {
                Vector3 endEuler = rect.eulerAngles;
                // FastBeyond360 tweens to -720 degrees instead of taking the shortest path, so
                // from 0 the tire spins two full turns clockwise with the same 2 seconds and ease
                // as the body's slide.
                endEuler.z = -720;
                rect.DORotate(endEuler, 2f, RotateMode.FastBeyond360).SetEase(Ease.InQuad);
            }
        }
        
        private void UpdateAttatchBody()
        {
            if (rect == null)
            {
                return;
            }
            
            // A zero-direction RaycastAll acts as a point query returning every 2D collider under
            // the tire; the first one named BodyCollapse whose parent has a Body wins.
            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.name.Equals("BodyCollapse"))
                {
                    RectTransform occupiedPoint = hit.collider.GetComponent<RectTransform>();
                    if (occupiedPoint != null)
                    {
                        Body body = hit.collider.transform.parent.GetComponent<Body>();
                        if (body != null)
                        {
                            AttatchBody = body;

                            // Only y snaps to the collapse point; the tire keeps the x where it
                            // was dropped.
                            Vector3 newPos = rect.position;
                            newPos.y = occupiedPoint.position.y;
                            rect.position = newPos;
                            // Parenting to the body makes the tire ride along with the body's
                            // slide tween.
                            transform.SetParent(AttatchBody.transform);
                            return;
                        }
                    }
                }
            }
        }
        
        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }
            
            return Vector3.zero;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (solveData && solveData.IsClear)
            {
                return;
            }
            
            if (AttatchBody != null)
            {
                // Detaching moves the tire to the body's parent, so dragging no longer moves it
                // with the body.
                transform.SetParent(AttatchBody.transform.parent);
                AttatchBody = null;
            }

            transform.SetAsLastSibling();
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (solveData && solveData.IsClear)
            {
                return;
            }
            
            // A tire without a wheel is never attached, and the attachment recheck is skipped too.
            if (AttatchWheel != null)
            {
                UpdateAttatchBody();

                if (solveData != null)
                {
                    solveData.CheckAllAttatchedTire();
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (solveData && solveData.IsClear)
            {
                return;
            }
            
            // The tire moves by the world-space change since the last event, then stores the new
            // point, so it keeps its offset from the finger.
            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
