/*
 * One corner anchor of the square, identified by its inspector-set ANCHORTYPE. Its pointer methods
 * take no event data and pass press, enter, exit, drag and release to AnchorGroup, which keeps the
 * stroke state.
 */
using UnityEngine;

namespace LEVEL24
{
    public class AnchorPoint : MonoBehaviour
    {
        [SerializeField] private ANCHORTYPE type;
        public ANCHORTYPE AnchorType
        {
            get => type;
        }

        private AnchorGroup anchorGroup;
        private RectTransform rect;
        public void Initialize(AnchorGroup group)
        {
            anchorGroup = group;
            rect = GetComponent<RectTransform>();
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            // Returns the origin when Initialize has not yet cached the RectTransform.
            return Vector3.zero;
        }

        public void OnPointerEnter()
        {
            if (anchorGroup != null)
            {
                anchorGroup.SelectEndAnchor(this);
            }
        }

        public void OnPointerExit()
        {
            if (anchorGroup != null)
            {
                anchorGroup.UnSelectEndAnchor(this);
            }
        }

        public void OnPointerDown()
        {
            if (anchorGroup != null)
            {
                anchorGroup.SelectBeginAnchor(this);
            }
        }

        public void OnPointerUp()
        {
            if (anchorGroup != null)
            {
                // The stroke is evaluated before the begin anchor is cleared; in the reverse order
                // CheckDevide would always take its reset branch.
                anchorGroup.CheckDevide();
                anchorGroup.UnSelectBeginAnchor();
            }
        }

        public void OnDrag()
        {
            if (anchorGroup != null)
            {
                // Passes the screen-space mouse position, not a world point.
                anchorGroup.DraggingAnchor(Input.mousePosition);
            }
        }
    }
}
