/*
 * A drop target that remembers the clock placed on it and the clock value it wants. A placement
 * notifies ClockBaseGroup to check for a solve, and on clear the base adopts its clock as a child.
 */
using UnityEngine;

namespace LEVEL78
{
    public class ClockBase : MonoBehaviour
    {
        public Clock AttachedClock { get; set; }
        public int targetClock;

        private ClockBaseGroup clockBaseGroup;
        private RectTransform rect;

        public void Initialize(ClockBaseGroup group)
        {
            clockBaseGroup = group;
            rect = GetComponent<RectTransform>();
        }

        public void UpdateAttachedClock(Clock clock)
        {
            AttachedClock = clock;
            if(clockBaseGroup != null){
                clockBaseGroup.CheckClear();
            }   
        }

        public void ClearEvent()
        {
            if(AttachedClock != null){
                // Reparenting makes the clock ride along with the group's closing slide.
                AttachedClock.transform.SetParent(transform);
            }
        }

        public bool IsSameClock()
        {
            // A placement counts only when a clock is attached and its baseClock equals
            // targetClock.
            if(AttachedClock == null){
                return false;
            }
            if(targetClock != AttachedClock.baseClock){
                return false;
            }
            return true;
        }

        public Vector2 GetPosition()
        {
            if(rect != null){
                return rect.position;
            }
            return Vector2.zero;
        }
    }
}
