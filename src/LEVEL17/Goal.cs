/*
 * A target spot with an inspector-set index and a Shape reference that other code can get and set.
 * Initialize caches the RectTransform, and GetPosition returns its world position, or zero if
 * Initialize has not run.
 */
using UnityEngine;

namespace LEVEL17
{
    public class Goal : MonoBehaviour
    {
        [SerializeField]
        private int index;

        private RectTransform rect;

        public int GoalIndex
        {
            get { return index; }
        }
        public Shape SnapShape
        {
            get;
            set;
        }

        public void Initialize(GoalGroup group)
        {
            rect = GetComponent<RectTransform>();
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }
            return Vector3.zero;
        }
    }
}
