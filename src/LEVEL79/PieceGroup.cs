/*
 * Owns level 79's pieces. Initialize finds every child Piece and passes itself to each. Every
 * release is routed to the root piece's overlap test. On success, SyncPosition moves all pieces
 * onto the root's position, the root's completion relays SuccessFlash to SolveData, and ClearEvent
 * grows the root.
 */
using UnityEngine;

namespace LEVEL79
{
    public class PieceGroup : MonoBehaviour
    {
        private SolveData solvedata;
        private RectTransform rect;
        private Piece[] pieceList;

        public void Initialize(SolveData solve)
        {
            solvedata = solve;
            pieceList = GetComponentsInChildren<Piece>();

            foreach(Piece piece in pieceList)
            {
                piece.Initialize(this);
            }
        }

        public void CheckCollapse()
        {
            Piece rootPiece = GetRootPiece();
            if(rootPiece == null)
            {
                return;
            }

            rootPiece.CheckCollapse();
        }

        public void SyncPosition()
        {
            // If no root is found, every piece tweens to the world origin.
            Vector3 rootPos = Vector3.zero;
            Piece rootPiece = GetRootPiece();
            if(rootPiece != null)
            {
                rootPos = rootPiece.GetPosition();
            }

            foreach(Piece piece in pieceList)
            {
                // The root is sent to its own position too, so its completion callback still runs.
                piece.SuccessEvent(rootPos);
            }
        }

        public void SuccessFlash()
        {
            if(solvedata != null)
            {
                solvedata.SuccessFlash();
            }
        }

        public void ClearEvent()
        {
            Piece rootPiece = GetRootPiece();
            if(rootPiece != null)
            {
                rootPiece.ClearEvent();
            }
        }

        /// <summary>
        /// A linear scan that returns the first piece marked IsRootPiece, or null; with no root,
        /// CheckCollapse and ClearEvent do nothing.
        /// </summary>
        private Piece GetRootPiece()
        {
            foreach(Piece piece in pieceList)
            {
                if(piece.IsRootPiece)
                {
                    return piece;
                }
            }

            return null;
        }
    }
}
