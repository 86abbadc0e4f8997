/*
 * Passive partner of the big box. SolveData forwards the big box's rotations to UpdateAngle and,
 * on each release, calls UpdateSnapAngle and compares the result with the big box's snapped angle.
 * The pointer handlers only track whether the box is held, and a held box ignores forwarded
 * rotations. The collider methods let SolveData switch off this box's touches once the angles
 * match.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL59
{
    public class SmallBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private bool IsSelected { get; set; }
        
        public bool IsSnapped { get; private set; }
        
        RectTransform rect;
        Collider2D baseCollider;
        
        /// <summary>
        /// The SolveData argument is not kept; only the transform and collider are cached, and the
        /// other methods do nothing while those are null.
        /// </summary>
        public void Initialize(SolveData solve)
        {
            rect = GetComponent<RectTransform>();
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
        
        public void UpdateAngle(float angleoffset)
        {
            // While a finger holds this box, forwarded turns are dropped, so its angle can drift
            // away from the mirror of the big box.
            if (IsSelected) return;
            
            if (rect != null)
            {
                rect.localRotation = Quaternion.Euler(0f, 0f, rect.localEulerAngles.z + angleoffset);
            }
        }

        /// <summary>
        /// Uses the same bands as the big box: near a multiple of 45 that is not a multiple of 90
        /// gives 45, near a multiple of 90 gives 0, and otherwise the raw world angle is returned
        /// and the rotation is left alone. With no cached transform it returns 0.
        /// </summary>
        public float UpdateSnapAngle()
        {
            if (rect != null)
            {
                var angle = Mathf.Abs(rect.eulerAngles.z);

                var resultAngle = angle;
                
                if ((angle > 40f && angle < 50f) ||
                    (angle > 130f && angle < 140f) ||
                    (angle > 220f && angle < 230f) ||
                    (angle > 310f && angle < 320f))
                {
                    resultAngle = 45f;
                    // Once set, this class never clears the flag.
                    IsSnapped = true;
                }
                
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
                
                return resultAngle;
            }

            return 0f;
        }
        
        public Vector2 GetSize()
        {
            if (rect != null)
            {
                return rect.sizeDelta;
            }
            
            return Vector2.zero;
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;
        }
    }
}
