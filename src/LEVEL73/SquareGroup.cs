/*
 * Holds one grid of Squares and the slots that make up its answer. Initialize gathers the child
 * squares and, for the left group, pre-selects the answer cells. It then checks at once, so a left
 * group starts out cleared. Every later toggle re-runs the check and notifies SolveData when the
 * selection matches.
 */
using UnityEngine;

namespace LEVEL73
{
	public class SquareGroup : MonoBehaviour {

		[SerializeField] private Vector2[] clearSlots;
		SolveData solveData;
		bool isLeft;
		Square[] squareList;

		public bool IsCleared { get; private set; }

		public void Initialize(SolveData solve, bool left) {
			this.solveData = solve;
			this.isLeft = left;
			this.squareList = GetComponentsInChildren<Square>();
			foreach( var square in this.squareList ) {
				square.Initialize( this );
				if( isLeft && IsExistClearSlot( square.Slot ) ){
					square.SelectSquare( true );
				}
			}
			CheckClear();
		}

		public void CheckClear() {
			if( IsClear() ) {
				IsCleared = true;
				if( solveData != null ) {
					solveData.CheckClear();
				}
			}
		}

		public void SuccessEvent() {
			foreach( var square in this.squareList ) {
				square.Success( isLeft );
			}
		}

		private bool IsClear() {
			// The count test rejects extra picks. With clearSlots {(0,0),(1,2)}, selecting those
			// two plus (2,2) gives a count of 3, not 2, so the check fails even though both
			// required cells are selected.
			if( GetSelectedSquareCount() != clearSlots.Length ) { return false; }

			foreach( Vector2 s in clearSlots ) {
				Square square = GetSquarebySlot( s );
				if( square == null ) { return false; }
				if( !square.IsSelected ) { return false; }
			}
			return true;
		}

		private Square GetSquarebySlot( Vector2 slot ) {
			foreach( var square in this.squareList ) {
				if( square.Slot.Equals( slot ) ) {
					return square;
				}
			}
			return null;
		}

		private int GetSelectedSquareCount() {
			int count = 0;
			foreach( var square in this.squareList ) {
				if( square.IsSelected ) {
					count++;
				}
			}
			return count;
		}

		private bool IsExistClearSlot( Vector2 slot ) {
			foreach( Vector2 s in clearSlots ) {
				if( s.Equals(slot) ) {
					return true;
				}
			}
			return false;
		}
	}
}
