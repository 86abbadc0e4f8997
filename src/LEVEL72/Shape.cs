/*
 * A draggable shape for level 72 that the player drops onto snap points. A press frees the snap
 * point the shape held, and dragging moves it by the world-space change of the pointer. On release
 * it looks for a snap point under its centre. Snapping moves the shape onto the point and disables
 * that point's collider. It then marks success when the shape and snap types match and asks
 * SolveData whether every shape is done.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL72
{
    public class Shape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField]
        private SHAPETYPE shape;

        private SolveData solveData;
        private RectTransform rect;
        private UnityEngine.UI.Image image;
        private Vector2 prevTouchPos;
        
        

        public bool IsSuccess { get; private set; }
        public bool IsStatic { get; set; }
        private SHAPETYPE ShapeType { get { return shape; } }
        private SnapPoint CurrentSnap { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<UnityEngine.UI.Image>();

            CurrentSnap = null;
        }

        /// <summary>
        /// Moves in world units; IsStatic freezes the shape after the level is solved (touches on it
        /// are then ignored too).
        /// </summary>
        public void UpdatePos(Vector2 offset)
        {
            if (IsStatic) return;

            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, offset.y, 0);
                rect.position += offsetPos;
            }
        }

        public void CheckSnap()
        {
            if (rect == null) return;

            // A zero-direction raycast returns the 2D colliders at the shape's centre point. Only
            // the first one named SnapPoint is used, and if it has no SnapPoint component the
            // shape stays unsnapped.
            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
            foreach(RaycastHit2D hit in hits)
            {
                if (hit.collider.name.Equals("SnapPoint"))
                {
                    SnapPoint point = hit.collider.GetComponent<SnapPoint>();
                    if(point != null)
                    {
                        rect.position = point.GetPosition();
                        CurrentSnap = point;
                    }

                    break;
                }
            }


            // When no snap is found, CurrentSnap is still the null set on press, so nothing is
            // checked.
            UpdateSnapPoint();
        }

        void UpdateSnapPoint()
        {
            if(CurrentSnap != null)
            {
                // Taking the point out of raycasts stops a second shape from snapping onto an
                // occupied point until OnPointerDown frees it.
                CurrentSnap.DisableCollider();

                if(ShapeType == SHAPETYPE.TRIANGLE)
                {
                    if(CurrentSnap.SnapType == SNAPTYPE.TRIANGLE)
                    {
                        // A triangle on a square point, or the reverse, still snaps but leaves
                        // IsSuccess false.
                        IsSuccess = true;
                    }
                }

                if(ShapeType == SHAPETYPE.SQUARE)
                {
                    if(CurrentSnap.SnapType == SNAPTYPE.SQUARE)
                    {
                        IsSuccess = true;
                    }
                }

                if(solveData != null)
                {
                    solveData.CheckClear();
                }
            }
        }
        

        public void Success()
        {
            if(image != null)
            {
                // Starts from white and fades to red over one second.
                image.color = ColorController.Instance.COLOR_WHITE;

                if(ShapeType == SHAPETYPE.SQUARE)
                    image.DOColor(ColorController.Instance.COLOR_RED, 1f);

                if(ShapeType == SHAPETYPE.TRIANGLE)
                    image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (IsStatic) return;

            if(CurrentSnap != null)
            {
                // Picking a shape up frees its point and withdraws its success before it moves.
                CurrentSnap.EnableCollider();
                CurrentSnap = null;
                IsSuccess = false;
            }

            // Stored in world units so OnDrag can take differences in the same space as
            // rect.position.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (IsStatic) return;

            CheckSnap();
        }

        public void OnDrag(PointerEventData eventData)
        {
            // This is the change since the last drag event: a pointer move from (1,2) to (1.5,2)
            // in world units moves the shape by (0.5,0).
            Vector2 moveVector = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(moveVector);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
