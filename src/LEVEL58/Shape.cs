/*
 * A draggable shape that links to shapes placed above or below it. Each shape has a top and a
 * bottom snap collider. On pointer up it point-tests its top point for another shape's collider
 * named Snap_Bottom and its bottom point for one named Snap_Top. On a hit, both shapes record each
 * other, disable the snap colliders that touch, and one shape moves so their x positions line up.
 * Pointer down breaks existing links first, so a shape is detached whenever it is picked up. After
 * each drop, ShapeGroup checks whether enough shapes are linked on both sides.
 */
using BraviDex;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL58
{
    public class Shape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// Sets the success colour and whether the shape is sent behind its siblings on drop.
        /// </summary>
        [SerializeField] private SHAPETYPE shapeType;
        /// <summary>
        /// Its RectTransform is the point tested for another shape's Snap_Top collider.
        /// </summary>
        [SerializeField] private Collider2D bottomCollider;
        /// <summary>
        /// Its RectTransform is the point tested for another shape's Snap_Bottom collider.
        /// </summary>
        [SerializeField] private Collider2D topCollider;

        private ShapeGroup shapeGroup;
        private RectTransform rect;
        private Image image;
        private Collider2D baseCollider;
        private RectTransform bottomRect;
        private RectTransform topRect;

        public SHAPETYPE ShapeType { get { return shapeType; } }

        /// <summary>
        /// The shape linked at the bottom side, or null. It is always set together with the
        /// partner's TopAttatchShape.
        /// </summary>
        public Shape BottomAttatchShape { get; set; }
        public Shape TopAttatchShape { get; set; }

        private Vector2 prevTouchPos;

        public void Initialize(ShapeGroup group)
        {
            shapeGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            baseCollider = GetComponent<Collider2D>();

            if (bottomCollider != null)
            {
                bottomRect = bottomCollider.GetComponent<RectTransform>();
            }

            if (topCollider != null)
            {
                topRect = topCollider.GetComponent<RectTransform>();
            }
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

        public void CollapseBottom(Shape bottomshape)
        {
            // Disabling the snap collider keeps later point tests from linking a second shape to
            // this side.
            BottomAttatchShape = bottomshape;
            if (bottomCollider != null)
            {
                bottomCollider.enabled = false;
            }
        }

        public void UnCollapseBottom()
        {
            // Re-enabling the collider makes this side available for linking again.
            BottomAttatchShape = null;
            if (bottomCollider != null)
            {
                bottomCollider.enabled = true;
            }
        }

        public void CollapseTop(Shape topshape)
        {
            TopAttatchShape = topshape;
            if (topCollider != null)
            {
                topCollider.enabled = false;
            }
        }

        public void UnCollapseTop()
        {
            TopAttatchShape = null;
            if (topCollider != null)
            {
                topCollider.enabled = true;
            }
        }

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 dif = new Vector3(offset.x, offset.y, 0f);
                rect.position += dif;
            }
        }

        public void SnapPos(Vector3 pos)
        {
            if (rect != null)
            {
                rect.position = pos;
            }
        }

        public void Success()
        {
            if (image != null)
            {
                // Stops any colour tween still running, so a repeated success restarts the flash
                // from white.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                if (shapeType == SHAPETYPE.SQUARE)
                {
                    image.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
                }
                else
                {
                    image.DOColor(ColorController.Instance.COLOR_RED, 1f);
                }
            }
        }


        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }

        private bool UpdateTopCollapse()
        {
            if (topRect == null)
            {
                return false;
            }

            // Every collider at the top point is checked; the first named Snap_Bottom whose parent
            // holds a Shape creates the link.
            RaycastHit2D[] hit = Physics2D.RaycastAll(topRect.position, Vector2.zero);
            foreach (RaycastHit2D item in hit)
            {
                if (!item.collider.name.Equals("Snap_Bottom"))
                    continue;

                // The snap collider sits on a child object, so the Shape is looked up on its
                // parent.
                Transform parent = item.collider.transform.parent;

                Shape otherShape = parent.GetComponent<Shape>();
                if (otherShape != null)
                {
                    CollapseTop(otherShape);
                    otherShape.CollapseBottom(this);

                    if (rect != null)
                    {
                        // This shape takes the other's x and z and keeps its own y. Example: other
                        // at (3, 1) and this at (2, 5) gives (3, 5).
                        Vector3 pos = otherShape.GetPosition();
                        pos.y = rect.position.y;

                        SnapPos(pos);
                    }

                    return true;
                }
            }

            return false;
        }

        private bool UpdateBottomCollapse()
        {
            if (bottomRect == null)
            {
                return false;
            }

            RaycastHit2D[] hit = Physics2D.RaycastAll(bottomRect.position, Vector2.zero);

            foreach (RaycastHit2D item in hit)
            {
                if (!item.collider.name.Equals("Snap_Top"))
                    continue;

                Transform parent = item.collider.transform.parent;

                Shape otherShape = parent.GetComponent<Shape>();
                if (otherShape != null)
                {
                    CollapseBottom(otherShape);
                    otherShape.CollapseTop(this);

                    if (rect != null)
                    {
                        // Here the other shape moves instead: it takes this shape's x and z and
                        // keeps its own y.
                        Vector3 pos = GetPosition();
                        pos.y = otherShape.GetPosition().y;

                        otherShape.SnapPos(pos);
                    }

                    return true;
                }
            }

            return false;
        }

        #region POINTER_METHOD
        public void OnPointerDown(PointerEventData eventData)
        {
            // Picking up a shape breaks both links and re-enables the partner's facing snap
            // collider too.
            if (TopAttatchShape != null)
            {
                TopAttatchShape.UnCollapseBottom();
                UnCollapseTop();
                TopAttatchShape = null;
            }

            if (BottomAttatchShape != null)
            {
                BottomAttatchShape.UnCollapseTop();
                UnCollapseBottom();
                BottomAttatchShape = null;
            }

            // Draws the dragged shape above its siblings.
            transform.SetAsLastSibling();

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            if (shapeType == SHAPETYPE.SQUARE)
            {
                // Squares are sent behind all siblings on drop; other shapes stay on top, where
                // pointer down put them.
                transform.SetAsFirstSibling();
            }

            // Both sides are tried, so one drop can link a shape above and below. The top link
            // moves this shape, and the bottom link moves the other shape.
            UpdateTopCollapse();
            UpdateBottomCollapse();

            if (shapeGroup != null)
            {
                shapeGroup.CheckClear();
            }
        }
        
        public void OnDrag(PointerEventData eventData)
        {
            // The offset is the world-space change since the last drag event, so the grab offset
            // is kept.
            Vector2 offset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;

            UpdatePos(offset);

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
    }
}
