/*
 * Lets the player drag a box and drop it onto the target box. A good drop starts a collapse
 * animation, and when it ends SolveData is told so the folding phase can begin. Pointer down
 * records the touch point in world space and plays the click sound. Each drag moves the box by the
 * world-space change since the last event, and pointer up checks what lies under the box.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using BraviDex;
using DG.Tweening;

namespace LEVEL35
{
    public class DragBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        
        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve, Vector2 targetpos)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
        }

        /// <summary>
        /// Snaps onto the target, then over one second shrinks to zero scale while rotating to 1080
        /// degrees. FastBeyond360 makes that three full turns instead of no turn, and only the
        /// rotate tween's completion calls back.
        /// </summary>
        private void CollapseBox(GameObject target)
        {
            TargetBox targetBox = target.GetComponent<TargetBox>();
            if (targetBox != null)
            {
                rect.position = targetBox.GetPosition();
                rect.DOScale(Vector2.zero, 1.0f);
                rect.DORotate(new Vector3(0, 0, 360 * 3), 1.0f, RotateMode.FastBeyond360).OnComplete(CollapseDone);
            }
        }

        private void CollapseDone()
        {
            if (solveData != null)
                solveData.CollapseBoxDone();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (rect != null)
            {
                // A zero-direction 2D raycast returns the colliders that contain the box's centre.
                // The match is by GameObject name, so renaming the target object stops drops from
                // registering.
                RaycastHit2D[] hit = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D target in hit)
                {
                    if (target.collider.name.Equals("TargetBox"))
                    {
                        CollapseBox(target.collider.gameObject);
                        break;
                    }
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (rect != null)
            {
                Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
                rect.position += new Vector3(offset.x, offset.y, 0);
            }
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
