/*
 * Implements one number in the scrolling column. Initialize writes Number into the Text component.
 * IsSnapToSnapPoint tests whether the slot's position lies on a collider named "SnapPoint", and
 * GetPosition gives its world position.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL31
{
    public class NumberSlot : MonoBehaviour
    {
        public int Number;

        private RectTransform rect;
        private Text text;

        public void Initialize(NumberGroup group)
        {
            rect = GetComponent<RectTransform>();
            text = GetComponent<Text>();

            if (text != null)
                text.text = Number.ToString();
        }

        public bool IsSnapToSnapPoint()
        {
            if (rect != null)
            {
                // RaycastAll with a zero direction checks every collider at that point, so the
                // snap point is found even under other colliders.
                var hitList = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach (var hit in hitList)
                {
                    if (hit.collider.name.Equals("SnapPoint"))
                        return true;
                }
            }

            return false;
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;

            return Vector3.zero;
        }
    }
}
