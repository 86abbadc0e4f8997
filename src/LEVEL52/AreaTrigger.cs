/*
 * Makes a trigger band as wide as the parent that tells the MoveBox when it enters or leaves the
 * top or bottom area. The band is chosen by the istop flag given at Initialize. The flag is set
 * when an object named "MoveBox" that has a MoveBox component enters, and cleared when it leaves.
 */
using UnityEngine;

namespace LEVEL52
{
    public class AreaTrigger : MonoBehaviour
    {
        private RectTransform rect;
        private BoxCollider2D targetCollider;
        private bool isTop;

        public void Initialize(SolveData solve, bool istop)
        {
            targetCollider = GetComponent<BoxCollider2D>();
            isTop = istop;
            if (targetCollider != null)
            {
                // Only the width is changed, to the guide width; the collider keeps the height set
                // in the editor.
                targetCollider.size = new Vector2(solve.GetParentSize().x, targetCollider.size.y);
            }
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Both the object name and the component must match; other colliders are ignored.
            if (other.name.Equals("MoveBox"))
            {
                var movebox = other.GetComponent<MoveBox>();
                if (movebox != null)
                {
                    if (isTop)
                    {
                        movebox.IsEnterTopArea = true;
                    }
                    else
                    {
                        // The bottom band writes InEnterBottomArea, which MoveBox uses to block
                        // upward moves.
                        movebox.InEnterBottomArea = true;
                    }
                }
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.name.Equals("MoveBox"))
            {
                var movebox = other.GetComponent<MoveBox>();
                if (movebox != null)
                {
                    if (isTop)
                    {
                        movebox.IsEnterTopArea = false;
                    }
                    else
                    {
                        movebox.InEnterBottomArea = false;
                    }
                }
            }
        }
    }
}
