/*
 * Drives a UI box that can be rotated and resized. A drag turns the box around its own centre, and
 * SolveData mirrors each turn onto the small box in the opposite direction. On release both boxes
 * are snapped so SolveData can compare their angles. In the pinch phase SolveData resizes the box
 * through UpdateBoxSize; when the sizes match it calls Success, which tints the box red and then
 * runs SuccessDone to grow the box fifteenfold and report the clear. Initialize must run first,
 * because the other methods skip their work while the cached components are null.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BraviDex;

namespace LEVEL59
{
    public class BigBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// Set by UpdateSnapAngle once a release lands inside a snap band; this class never sets it
        /// back to false, so it stays true through later releases outside the bands.
        /// </summary>
        public bool IsSnapped { get; private set; }
        
        private SolveData solveData;
        
        private RectTransform rect;
        
        private Image image;
        private Collider2D baseCollider;
        
        private Vector2 prevTouchPos;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            
            image = GetComponent<Image>();
            baseCollider = GetComponent<Collider2D>();
        }
        
        public void EnableCollider()
        {
            if (baseCollider != null)
            {
                baseCollider.enabled = true;
            }
        }
        
        public void DisableCollider()
        {
            if (baseCollider != null)
            {
                baseCollider.enabled = false;
            }
        }
        
        /// <summary>
        /// Adds the same amount to width and height, so a square box stays square; a negative
        /// offset shrinks it.
        /// </summary>
        public void UpdateBoxSize(float offset)
        {
            if (rect != null)
            {
                rect.sizeDelta += new Vector2(offset, offset);
            }
        }
        
        /// <summary>
        /// Rotates by a relative amount on top of the current local z angle. It passes the negated
        /// amount to the small box, so the two boxes turn in opposite directions.
        /// </summary>
        private void UpdateAngle(float angleoffset)
        {
            if (rect != null)
            {
                rect.localRotation = Quaternion.Euler(0f, 0f, rect.localEulerAngles.z + angleoffset);
            
                if (solveData != null)
                {
                    solveData.UpdateSmallBoxAngle(angleoffset * -1f);
                }
            }
        }
        
        private void UpdateSnapAngle()
        {
            if (rect != null)
            {
                // eulerAngles.z is in 0 to 360, so the 0 band is taken at both ends.
                var angle = Mathf.Abs(rect.eulerAngles.z);

                // Outside every band the raw angle is passed on unchanged and the rotation is left
                // as it is.
                var resultAngle = angle;
                
                // Any angle within 5 degrees of 45, 135, 225 or 315 is written back as 45, not as
                // the nearest of those four; for example, 137 becomes 45.
                if ((angle > 40f && angle < 50f) ||
                    (angle > 130f && angle < 140f) ||
                    (angle > 220f && angle < 230f) ||
                    (angle > 310f && angle < 320f))
                {
                    resultAngle = 45f;
                    IsSnapped = true;
                }
                
                // Within 5 degrees of 0, 90, 180 or 270 the angle becomes 0; for example, 92
                // becomes 0.
                if ((angle < 5f || angle > 355f) ||
                    (angle > 85f && angle < 95f) ||
                    (angle > 175f && angle < 185f) ||
                    (angle > 265f && angle < 275f))
                {
                    resultAngle = 0f;
                    IsSnapped = true;
                }
                
                if (IsSnapped)
                {
                    rect.localRotation = Quaternion.Euler(0f, 0f, resultAngle);
                }
                
                // SolveData compares this value with the small box's own snapped result to decide
                // whether the alignment step is done.
                if (solveData != null)
                {
                    solveData.UpdateSmallSnapAngle(resultAngle);
                }
            }
        }
        
        public void Success()
        {
            if (image != null)
            {
                // Stops any running colour tween and restarts from white, so the one-second fade
                // to red always has the same start; the fade's completion triggers SuccessDone.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                
                image.DOColor(ColorController.Instance.COLOR_RED, 1f).OnComplete(SuccessDone);
            }
        }
        
        public void SuccessDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
            
            if (rect != null)
            {
                // Grows the box to fifteen times its current size over one second, so 200 by 200
                // becomes 3000 by 3000; the clear report above goes out before the growth starts.
                var size = rect.sizeDelta * 15f;
                rect.DOKill();
                rect.DOSizeDelta(size, 1f);
            }
        }
        
        public void SnapSize(Vector2 size)
        {
            if (rect != null)
            {
                rect.sizeDelta = size;
            }
        }
        
        public Vector2 GetSize()
        {
            if (rect != null)
            {
                return rect.sizeDelta;
            }
            
            return Vector2.zero;
        }
        
        /// <summary>
        /// Records the press point in world coordinates as the reference for the first OnDrag step,
        /// and plays the click clip.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // This function be called when screen touch.
            this.prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            //sound
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        
        /// <summary>
        /// Snapping happens only on release, so the box follows the finger freely during a drag.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            // This function be called when screen touch end.
            UpdateSnapAngle();
        }
        
        public void OnDrag(PointerEventData eventData)
        {
            // This function be called when screen touch and moved.
            if (rect != null)
            {
                // calculate angle.
                Vector2 currViewPos = Camera.main.ScreenToWorldPoint(eventData.position);

                // calculate angle in radian
                Vector2 tempPos = rect.position;
                // Both vectors point from the box centre in world space, one to the previous touch
                // and one to the current touch, so the box turns by the angle the finger swept
                // around that centre.
                Vector2 tempPrevVec = prevTouchPos - tempPos;
                Vector2 tempCurVec = currViewPos - tempPos;

                float tempPrevAngle = Mathf.Atan2(tempPrevVec.y, tempPrevVec.x) * Mathf.Rad2Deg;
                float tempCurAngle = Mathf.Atan2(tempCurVec.y, tempCurVec.x) * Mathf.Rad2Deg;
                // Example: a previous vector of (1, 0) gives 0 degrees and a current vector of (0,
                // 1) gives 90, so the box turns by 90 degrees in one step.
                float resultAngle = tempCurAngle - tempPrevAngle;

                // update angle.
                UpdateAngle(resultAngle);
                
                // prev touch position
                prevTouchPos = currViewPos;
            }
        }
    }
}
