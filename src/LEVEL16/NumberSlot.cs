/*
 * One number in the scrolling column. Initialize writes Number into the Text on the same object,
 * and IsSnapToSnapPoint checks whether the slot's position lies inside a 2D collider named
 * SnapPoint.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL16
{
    public class NumberSlot : MonoBehaviour
    {
        public int Number = 0;

        private RectTransform rect;
        private Text text;

        public void Initialize(NumberGroup group)
        {
            rect = GetComponent<RectTransform>();
            text = GetComponent<Text>();

            if (text != null)
            {
                text.text = Number.ToString();
            }
        }

        public bool IsSnapToSnapPoint()
        {
            if (rect != null)
            {
                // With a zero direction, RaycastAll returns the colliders that contain the origin,
                // so this works as a point-overlap test.
                RaycastHit2D[] hits = Physics2D.RaycastAll(
                    rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in hits)
                {
                    // The match is by GameObject name, so renaming the snap object breaks
                    // detection.
                    if (hit.collider.name.Equals("SnapPoint"))
                    {
                        return true;
                    }
                }
            }
            return false;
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
