/*
 * Makes a UI square draggable by pointer, and in CROSS groups lets it snap onto a matching
 * Example. Pointer down detaches the piece from any example it occupied, lifts it above its
 * siblings and records the pointer's world position. Drag moves the piece by the world-space delta
 * since the last event. Pointer up either raycasts at centerRect to find an example (CROSS only)
 * or sends the piece back to where Initialize found it. A successful snap links piece and example
 * both ways, flashes the colour and asks the group to check completion. Once the group is done,
 * all three handlers ignore input.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL24
{
    public class SquarePiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField] private PIECETYPE type;

        [SerializeField] private RectTransform centerRect;

        private SquareGroup squareGroup;

        private RectTransform rect;
        private Image image;

        /// <summary>
        /// World position captured in Initialize; ResetPos restores it.
        /// </summary>
        private Vector3 originPos;
        /// <summary>
        /// Last pointer position in world units; OnDrag measures each step from it.
        /// </summary>
        private Vector2 prevPosition = new Vector2(0.0f, 0.0f);

        public PIECETYPE PieceType
        {
            get { return type; }
        }

        public Example SnapExample { get; private set; }
        public bool IsDone { get; private set; }

        public void Initialize(SquareGroup group)
        {
            squareGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            if (rect != null)
            {
                originPos = rect.position;
            }
        }

        /// <summary>
        /// Adds the delta in world space. The z component is zero, so the piece's depth never
        /// changes.
        /// </summary>
        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 r = new Vector3(offset.x, offset.y, 0);
                rect.position += r;
            }
        }

        private void ResetPos()
        {
            if (rect != null)
                rect.position = originPos;
        }

        // Snap to Example
        private void SnapToExample(Example exam)
        {
            // An occupied example or a different PIECETYPE rejects the snap. In that case the
            // piece stays wherever it was dropped, because the CROSS path does not reset it.
            if (exam.SnapPiece != null)
                return;

            if (exam.PieceType != PieceType)
                return;

            if (rect != null)
            {
                Vector3 pos = exam.GetPosition();
                // Takes the example's x and y but keeps the piece's own z.
                pos.z = rect.position.z;

                rect.position = pos;
            }

            IsDone = true;
            SnapExample = exam;
            // Both sides hold the link; OnPointerDown clears both when the piece is picked up
            // again.
            SnapExample.SnapPiece = this;

            if (image != null)
            {
                // Stops any running colour tween first, then sets white and fades to red over one
                // second.
                image.DOKill(false);
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            if (squareGroup != null)
                squareGroup.CheckAllSnap();
        }

        private void CollapseToGoal()
        {
            if (centerRect != null)
            {
                // With a zero direction, RaycastAll returns every 2D collider under centerRect's
                // point, so examples need a Collider2D.
                RaycastHit2D[] col = Physics2D.RaycastAll(centerRect.position, Vector2.zero);

                foreach (RaycastHit2D hit in col)
                {
                    // Only the first hit named "ExamplePiece" is considered. The loop stops there
                    // even if that object has no Example or rejects the piece.
                    if (hit.collider.name.Equals("ExamplePiece"))
                    {
                        Example exam = hit.collider.GetComponent<Example>();

                        if (exam != null)
                            SnapToExample(exam);

                        break;
                    }
                }
            }
        }

        #region Pointer Event

        // Mouse Down
        public void OnPointerDown(PointerEventData eventData)
        {
            if (squareGroup && squareGroup.IsDone)
                return;

            // Picking up a placed piece frees its example for other pieces and reverts the piece
            // to blue.
            if (SnapExample != null)
            {
                SnapExample.SnapPiece = null;
                SnapExample = null;
                IsDone = false;

                if (image != null)
                {
                    // Kills the placing flash so it cannot turn the piece red again.
                    image.DOKill(false);
                    image.color = ColorController.Instance.COLOR_BLUE;
                }
            }

            // Last sibling draws on top of the other UI siblings while dragging.
            transform.SetAsLastSibling();
            prevPosition = Camera.main.ScreenToWorldPoint(eventData.position);

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        // Mouse Up
        public void OnPointerUp(PointerEventData eventData)
        {
            if (squareGroup && squareGroup.IsDone)
                return;

            if (squareGroup != null)
            {
                // Only CROSS groups can snap; every other type always returns to its starting
                // position.
                if (squareGroup.squareType == SQUARETYPE.CROSS)
                {
                    CollapseToGoal();
                }
                else
                {
                    ResetPos();
                }
            }
        }

        // Mouse Drag
        public void OnDrag(PointerEventData eventData)
        {
            if (squareGroup && squareGroup.IsDone)
                return;

            // Example: a pointer moving from world (1, 2) to (1.5, 2) moves the piece by (0.5, 0).
            Vector2 pos = Camera.main.ScreenToWorldPoint(eventData.position);
            Vector2 offset = pos - prevPosition;
            UpdatePos(offset);

            prevPosition = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
