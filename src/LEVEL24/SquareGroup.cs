/*
 * Collects the SquarePiece children under this object and gives each one a back-reference. After
 * every snap, a piece calls CheckAllSnap. Once all pieces are done, that latches IsDone and
 * notifies SolveData through ClearEvent. Pieces read IsDone to stop accepting input.
 */
using UnityEngine;

namespace LEVEL24
{
    public class SquareGroup : MonoBehaviour
    {
        [SerializeField] private SQUARETYPE type = SQUARETYPE.SINGLE;

        private SolveData solveData;
        private SquarePiece[] pieceList;

        public SQUARETYPE squareType
        {
            get { return type; }
        }

        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            // GetComponentsInChildren without includeInactive skips pieces that are inactive at
            // this moment, so they never count toward completion.
            pieceList = GetComponentsInChildren<SquarePiece>();

            foreach (SquarePiece piece in pieceList)
            {
                piece.Initialize(this);
            }
        }

        public void CheckAllSnap()
        {
            if (IsAllSnapToExample())
            {
                // Nothing in this class resets IsDone, so completion is one-way.
                IsDone = true;
                if (solveData != null)
                    solveData.ClearEvent();
            }
        }

        /// <summary>
        /// A group with no pieces counts as complete.
        /// </summary>
        public bool IsAllSnapToExample()
        {
            foreach (SquarePiece piece in pieceList)
            {
                if (!piece.IsDone)
                    return false;
            }

            return true;
        }
    }
}
