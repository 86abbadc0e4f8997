/*
 * A draggable puzzle piece that joins another piece on release. Pressing brings it to the front,
 * and dragging moves it by the pointer's world-space delta. On release, a non-COMPLETE piece looks
 * for a named join point under its position. A match snaps it onto the owning shape, nests it
 * there, disables its own collider and asks ShapeGroup to move every shape to the final points,
 * after which the group flashes each shape red.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL34
{
    public class Shape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public SHAPETYPE ShapeType
        {
            get { return shapeType; }
        }

        [SerializeField]
        private SHAPETYPE shapeType;
        [SerializeField]
        private GameObject collapsePoint;
        [SerializeField]
        private Image[] images;

        private ShapeGroup shapeGroup;

        private RectTransform rect;
        private Collider2D baseCollider;

        private Vector2 prevTouchPos;

        public void Initialize(ShapeGroup group)
        {
            shapeGroup = group;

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

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                var pos = new Vector3(offset.x, offset.y, 0);

                // The offset is in world units, so it is added to position rather than
                // anchoredPosition.
                rect.position += pos;
            }
        }

        public void SyncPos(Vector3 pos)
        {
            if (rect != null)
            {
                // Killing first stops an earlier move tween from fighting the new target. The
                // two-second duration matches the delay ShapeGroup waits before calling Success.
                rect.DOKill();
                rect.DOMove(pos, 2f).SetEase(Ease.OutQuad);
            }
        }

        public void Success()
        {
            foreach(var image in images)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
            
        }

        public Vector3 GetPosition()
        {
            if(rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }

        private void UpdateCollapsePiece()
        {
            if (rect == null)
            {
                return;
            }

            // A PIECE_1 shape looks for the point named CollapsePoint_2, and every other type that
            // reaches here looks for CollapsePoint_1.
            var pointName = "CollapsePoint_1";

            if (shapeType == SHAPETYPE.PIECE_1)
            {
                pointName = "CollapsePoint_2";
            }

            // A zero direction makes this a point test that returns every 2D collider overlapping
            // the shape's pivot.
            var hitInfos = Physics2D.RaycastAll(rect.position, Vector2.zero);

            foreach (var info in hitInfos)
            {
                if (!info.collider.name.Equals(pointName))
                {
                    continue;
                }

                // The join point's parent must carry a Shape. If it does not, the loop moves on to
                // the next hit, and only the first shape found is joined.
                var shape = info.collider.transform.parent.GetComponent<Shape>();

                if (shape != null)
                {
                    rect.position = shape.GetPosition();
                    // Nesting under the target makes later moves of that shape carry this one
                    // along. Disabling the collider keeps this piece out of later Physics2D
                    // queries.
                    transform.SetParent(shape.transform);

                    DisableCollider();

                    if (shapeGroup != null)
                    {
                        shapeGroup.SyncFinalPoint();
                    }

                    break;
                }

            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // As the last sibling, the piece draws above the other UI children under the same
            // parent while it is dragged.
            transform.SetAsLastSibling();
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A COMPLETE-type piece never starts the join check itself; only the other pieces do.
            if(shapeType == SHAPETYPE.COMPLETE)
            {
                return;
            }

            UpdateCollapsePiece();
        }

        public void OnDrag(PointerEventData eventData)
        {
            var offset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;

            UpdatePos(offset);

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
