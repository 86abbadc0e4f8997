/*
 * Lets the player drag a ball freely, then checks on release whether it lies over an object named
 * Goal. Dragging adds up the pointer's movement in world space from the previous touch point. On
 * pointer up, a zero-length 2D raycast at the ball's position finds the colliders under it. A hit
 * on Goal centres the ball there, tells SolveData to clear the level and sets IsDone, after which
 * drag and release are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using BraviDex;

namespace LEVEL23
{
    public class DragBall : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;
        /// <summary>
        /// Once true, dragging and the release check stop, and pressing no longer plays the click
        /// sound.
        /// </summary>
        private bool IsDone { get; set; }

        /// <summary>
        /// World-space point of the last pointer event. Each drag step moves by the difference from
        /// it, so the ball keeps its offset from the finger instead of jumping to it.
        /// </summary>
        private Vector2 prevTouchPos;
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        private void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
            }
        }

        public void Success()
        {
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            if (rect != null)
            {
                // The shrink to zero starts 0.15 seconds after the one-second white-to-red fade
                // begins, so the two tweens overlap for most of their run.
                rect.DOScale(Vector3.zero, 1f).SetDelay(0.15f);
            }
        }

        private void UpdateOverlapToGoal()
        {
            if (rect != null)
            {
                // A zero direction makes this a point query that returns colliders containing the
                // ball's position.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in hits)
                {
                    // The match is on the exact GameObject name, so renaming the goal object in
                    // the scene stops the level from clearing.
                    if (hit.collider && hit.collider.name.Equals("Goal"))
                    {
                        RectTransform goal = hit.collider.GetComponent<RectTransform>();
                        if (goal != null)
                        {
                            rect.position = goal.position;
                        }

                        // Success!
                        if (solveData != null)
                        {
                            solveData.ClearLevel();
                        }
                        IsDone = true;
                    }
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Records the starting point so the first OnDrag offset is measured from where the
            // touch began.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            if (IsDone == false)
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (IsDone == true)
            {
                return;
            }

            UpdateOverlapToGoal();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsDone == true)
            {
                return;
            }

            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;

            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
