/*
 * Handles pointer input for one goal line, forwarded from a TouchEvent. Both lines set IsSelected
 * on press and clear it on release. Only the left line tracks the pointer and computes rotation.
 * While every required line is held, each drag step turns the pair through GoalGroup, and on
 * release the left line's final angle decides whether the group collider is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL23
{
    public class Line : MonoBehaviour
    {
        [SerializeField] private TouchEvent touchEvent;
        private GoalGroup goalGroup;
        private RectTransform rect;
        /// <summary>
        /// Set by the group. The right line only reports selection and does no rotation or collider
        /// work.
        /// </summary>
        private bool IsLeft;
        public bool IsSelected { get; set; }

        private Vector2 prevTouchPos;
        public void Initialize(GoalGroup group, bool left = false)
        {
            goalGroup = group;
            rect = GetComponent<RectTransform>();
            IsLeft = left;
            if (touchEvent != null)
            {
                touchEvent.Initialize(this);
            }
        }

        public void UpdateAngle(float angleoffset)
        {
            if (rect != null)
            {
                // Adds to the current z angle instead of setting it, so repeated drag steps
                // accumulate.
                rect.localRotation = Quaternion.Euler(0f, 0f, rect.localEulerAngles.z + angleoffset);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;

            if (IsLeft == false) 
            {
                return;
            }

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;
            if (IsLeft == false)
            {
                return;
            }

            if (rect && goalGroup)
            {
                // localEulerAngles.z lies in 0 to 360, so the test picks angles within 10 degrees
                // above zero or 60 below 360. Example: 350 or 5 disables the collider, while 45
                // enables it.
                float angle = Mathf.Abs(rect.localEulerAngles.z);
                
                if (angle < 10 || angle > 300f)
                {
                    goalGroup.DisableMaskCollider();
                }
                else
                {
                    goalGroup.EnableMaskCollider();
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsLeft == false)
            {
                return;
            }

            if (goalGroup != null)
            {
                if (goalGroup.IsAllLineSelected() == false)
                {
                    return;
                }

                if (rect != null)
                {
                    Vector2 touchpos = Camera.main.ScreenToWorldPoint(eventData.position);
                    float angleoffset = GameConfig.GetAngleOffset(touchpos, prevTouchPos, rect.position);
                    goalGroup.UpdateLineAngle(angleoffset);
                    // Stored after each applied step so the next offset is measured from this
                    // touch point.
                    prevTouchPos = touchpos;
                }
            }
        }
    }
}
