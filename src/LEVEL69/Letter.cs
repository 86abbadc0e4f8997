/*
 * A target letter that checks which dragged Piece sits on it and, at the end, flies to a finish
 * point. CheckSnap raycasts at the letter's position, moves any Piece found there onto the letter,
 * and records the piece only if its letter string matches. DoFinish parents the recorded piece to
 * the letter and tweens the letter to finishPoint's position and scale, and to zero rotation, over
 * one second. When its tween ends, the letter whose string is L calls SolveData.DoFinishHeart.
 * DoEnd flashes the letter's images from white to blue.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL69
{
    public class Letter : MonoBehaviour
    {
        #region Editors

        [SerializeField]
        private string letterString;
        [SerializeField]
        private RectTransform finishPoint;

        #endregion

        #region Custom Values

        public Piece SnapPiece { get; set; }
        private SolveData solveData;
        private RectTransform rect;
        private Collider2D targetCollider;
        private Image[] contents;
        public string LetterString { get { return letterString; } }

        #endregion

        #region Initiator

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<Collider2D>();
            contents = GetComponentsInChildren<Image>();
        }

        private void EnableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }

        private void DisableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        public bool CheckSnap()
        {
            bool isSnapped = false;

            if (rect != null)
            {
                // A ray with zero direction returns the colliders that overlap the point itself.
                // Each Piece hit is moved onto the letter even when its string differs.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in hits)
                {
                    Piece piece = hit.collider.GetComponent<Piece>();
                    if (piece != null)
                    {
                        piece.UpdateSnap(rect.position);
                        // The collider is disabled here, but the block below re-enables it unless
                        // a matching piece was found.
                        DisableCollider();
                        if (piece.LetterString.Equals(letterString))
                        {
                            SnapPiece = piece;
                            isSnapped = true;
                        }
                    }
                }
            }

            if (isSnapped == false)
            {
                // A non-match clears SnapPiece, so a piece that no longer sits on the letter stops
                // counting.
                SnapPiece = null;
                EnableCollider();
            }
            return isSnapped;
        }

        public void DoFinish()
        {
            if (SnapPiece != null)
            {
                SnapPiece.DoFinish(this);
            }

            if (finishPoint && rect)
            {
                rect.DOMove(finishPoint.position, 1.0f).SetEase(Ease.OutQuad);
                rect.DOScale(finishPoint.localScale, 1.0f).SetEase(Ease.OutQuad);
                // All three tweens share the same length and ease, and only the rotation tween
                // carries the completion callback.
                rect.DOLocalRotate(Vector3.zero, 1.0f).SetEase(Ease.OutQuad).OnComplete(DoFinishDone);
            }
        }

        private void DoFinishDone()
        {
            // Only the letter with string L starts the heart step.
            if (letterString.Equals("L") == false) { return; }
            if (solveData != null)
            {
                solveData.DoFinishHeart();
            }
        }

        public void DoEnd()
        {
            foreach (Image img in contents)
            {
                // Each image starts at white and then tweens to blue over one second.
                img.color = ColorController.Instance.COLOR_WHITE;
                img.DOColor(ColorController.Instance.COLOR_BLUE, 1.0f);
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
        #endregion
    }
}
