/*
 * Tracks a stroke drawn between two corner anchors and turns it into a new square division.
 * Pressing an anchor records it as the begin anchor, and entering another records the end anchor.
 * On release, CheckDevide compares the pair with the square's current state from SolveData. A
 * diagonal on a SINGLE square gives the matching single-diagonal state, and the other diagonal on
 * a single-diagonal square gives CROSS.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL24
{
    public class AnchorGroup : MonoBehaviour
    {
        [SerializeField] private AnchorPoint[] anchorList;

        private SolveData solveData;

        /// <summary>
        /// The begin anchor is cleared after each release; the end anchor is cleared when the
        /// pointer leaves it.
        /// </summary>
        private AnchorPoint selectBeginAnchor, selectEndAnchor;
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            
            foreach(AnchorPoint anchor in anchorList)
            {
                anchor.Initialize(this);
            }
        }

        public void SelectBeginAnchor(AnchorPoint anchor)
        {
            selectBeginAnchor = anchor;
        }

        public void UnSelectBeginAnchor()
        {
            selectBeginAnchor = null;
        }

        public void DraggingAnchor(Vector3 pos)
        {

        }

        public void SelectEndAnchor(AnchorPoint anchor)
        {
            // Entering an anchor with nothing pressed is ignored, so hovering alone never sets an
            // end anchor.
            if (selectBeginAnchor == null)
            {
                return;
            }

            selectEndAnchor = anchor;
        }

        public void UnSelectEndAnchor(AnchorPoint anchor)
        {
            // Leaving the begin anchor keeps selectEndAnchor as it is; leaving any other anchor
            // clears it.
            if (selectBeginAnchor && selectBeginAnchor.Equals(anchor))
            {
                return;
            }

            selectEndAnchor = null;
        }

        public void CheckDevide()
        {
            if (selectBeginAnchor == null || selectEndAnchor == null)
            {
                UnSelectEndAnchor(null);
                UnSelectBeginAnchor();
                return;
            }

            SQUARETYPE squareType = solveData.GetEnabledSquare();
            SQUARETYPE newType = SQUARETYPE.NONE;
            ANCHORTYPE begin = selectBeginAnchor.AnchorType;
            ANCHORTYPE end = selectEndAnchor.AnchorType;

            // Example: SINGLE with LEFT_DOWN to RIGHT_UP, in either direction, gives DOUBLE_LD_RU,
            // and a later LEFT_UP to RIGHT_DOWN stroke gives CROSS. Edge strokes, repeated
            // diagonals or a stroke on CROSS leave newType as NONE.
            if (squareType == SQUARETYPE.SINGLE)
            {
                if ((begin == ANCHORTYPE.LEFT_UP && end == ANCHORTYPE.RIGHT_DOWN) ||
                    (begin == ANCHORTYPE.RIGHT_DOWN && end == ANCHORTYPE.LEFT_UP))
                {
                    newType = SQUARETYPE.DOUBLE_LU_RD;
                }

                if ((begin == ANCHORTYPE.LEFT_DOWN && end == ANCHORTYPE.RIGHT_UP) ||
                    (begin == ANCHORTYPE.RIGHT_UP && end == ANCHORTYPE.LEFT_DOWN))
                {
                    newType = SQUARETYPE.DOUBLE_LD_RU;
                }
            }

            if (squareType == SQUARETYPE.DOUBLE_LD_RU)
            {
                if ((begin == ANCHORTYPE.LEFT_UP && end == ANCHORTYPE.RIGHT_DOWN) ||
                    (begin == ANCHORTYPE.RIGHT_DOWN && end == ANCHORTYPE.LEFT_UP))
                {
                    newType = SQUARETYPE.CROSS;
                }
            }

            if (squareType == SQUARETYPE.DOUBLE_LU_RD)
            {
                if ((begin == ANCHORTYPE.LEFT_DOWN && end == ANCHORTYPE.RIGHT_UP) ||
                    (begin == ANCHORTYPE.RIGHT_UP && end == ANCHORTYPE.LEFT_DOWN))
                {
                    newType = SQUARETYPE.CROSS;
                }
            }

            // Reached for every stroke with both anchors set, so UpdateSquare also receives NONE
            // when no rule matched.
            if (solveData != null)
            {
                solveData.UpdateSquare(newType);
            }
        }
    }
}
