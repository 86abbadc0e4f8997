/*
 * A snap point that caches its transform, reports its world position and carries an IsUsed flag
 * that other code sets.
 */
using UnityEngine;

namespace LEVEL50
{
    public class GoalTrigger : MonoBehaviour
    {
        private RectTransform rect;

        public bool IsUsed { get; set; } // default false

        /// <summary>
        /// The Goal argument is not kept; both overloads only cache the transform.
        /// </summary>
        public void Initialize(Goal goal)
        {
            rect = GetComponent<RectTransform>();
        }

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            // Returned when the transform has not been cached yet.
            return Vector3.zero;
        }
    }
}
