/*
 * A draggable piece of level 79's puzzle. Pointer down brings the piece to the front and records
 * the touch in world space. Each drag moves it by the world-space change since the last event, and
 * pointer up asks PieceGroup to test the root piece. The root raycasts at its own position for
 * colliders named CenterPoint under Pieces; with exactly four hits, PieceGroup slides every piece
 * onto the root. When a move ends, each piece hides its image, and the root also triggers the
 * flash and shows extraPiece.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL79
{
    public class Piece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// PieceGroup takes the first piece with this flag as the root; only the root runs the
        /// overlap test, triggers the flash when it settles and grows on clear.
        /// </summary>
        public bool IsRootPiece = false;
        public GameObject extraPiece;

        private PieceGroup pieceGroup;
        private RectTransform rect;
        private Image image;
        private Vector2 prevTouchPos;

        public void Initialize(PieceGroup group)
        {
            pieceGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            if(extraPiece != null)
            {
                // Hidden until the root piece finishes its success move.
                extraPiece.SetActive(false);
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if(rect != null)
            {
                Vector3 moveOffset = new Vector3(offset.x, offset.y, 0f);
                // The offset is in world units, matching the world-space deltas from OnDrag.
                rect.position += moveOffset;
            }
        }

        public void SuccessEvent(Vector3 pos)
        {
            if(rect != null)
            {
                rect.DOKill();
                // Every piece, the root included, tweens to the root's position over 0.5 s; the
                // completion callback then decides between flashing and hiding.
                rect.DOMove(pos, 0.5f).SetEase(Ease.OutQuad).OnComplete(SuccessEventDone);
            }
        }

        private void SuccessEventDone()
        {
            if(IsRootPiece)
            {
                if(pieceGroup != null)
                {
                    pieceGroup.SuccessFlash();
                }
                
                if(extraPiece != null)
                {
                    extraPiece.SetActive(true);
                }
            }            

            // Every piece hides its own image once settled, the root as well, after it has
            // revealed extraPiece.
            if(image != null)
            {
                image.enabled = false;
            }
        }

        public void ClearEvent()
        {
            if(rect != null)
            {
                rect.DOKill();
                // Grows to ten times the current scale over one second.
                rect.DOScale(rect.localScale * 10f, 1f);
            }
        }

        public void CheckCollapse()
        {
            if(rect == null)
            {
                return;
            }

            int centerPointCount = 0;

            // A zero direction makes RaycastAll a point query: it returns every 2D collider that
            // contains the piece's position.
            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
            foreach(RaycastHit2D hit in hits)
            {
                // Only colliders named CenterPoint whose parent has a Piece are counted, and this
                // can include the root's own. For example, four pieces placed so that each
                // CenterPoint covers the root's position give a count of 4.
                if(!hit.collider.name.Equals("CenterPoint"))
                {
                    continue;
                }
                
                Piece piece = hit.collider.transform.parent.GetComponent<Piece>();
                if(piece == null)
                {
                    continue;
                }

                centerPointCount++;
            }

            // The count must be exactly 4; three or five overlapping centers don't trigger the
            // snap.
            if(centerPointCount == 4 && pieceGroup != null)
            {
                pieceGroup.SyncPosition();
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

        public void OnPointerDown(PointerEventData eventData)
        {
            // Moving to the last sibling draws the grabbed piece above the others.
            transform.SetAsLastSibling();
            // This world-space start point is the base for OnDrag's first delta.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A release on any piece tests only the root piece's position.
            if(pieceGroup != null)
            {
                pieceGroup.CheckCollapse();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Example: prev (1, 2) and current (1.5, 2.25) move the piece by (0.5, 0.25). Updating
            // prev afterwards keeps each drag step incremental.
            Vector2 posOffset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;
            UpdatePos(posOffset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
