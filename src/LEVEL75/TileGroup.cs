/*
 * Owns the board of tiles and decides when it is solved. Each finished turn calls CheckClear,
 * which passes only if every opening on every tile faces a neighbor with the matching opening. The
 * first pass locks the board through IsDone, lights up the tiles, plays the clear sound and
 * reports to SolveData two seconds later.
 */
using UnityEngine;

namespace LEVEL75
{
	public class TileGroup : MonoBehaviour {

		SolveData solveData;
		Tile[] tileList;

		public bool IsDone { get; private set; }

		public void Initialize(SolveData solve) {
			this.solveData = solve;
			this.tileList = GetComponentsInChildren<Tile>();

			foreach( var _tile in this.tileList ) {
				_tile.Initialize( this );
			}
		}

		public void CheckClear() {
			// Two turns in flight both finish here; only the first to find the board joined clears it.
			if( IsDone ) { return; }
			if( IsTileConnected() ) {
				IsDone = true;
				foreach( var _tile in this.tileList ) {
					_tile.Success();
				}
				PlaySceneController.Instance.ClearSound();
				Invoke("SuccessConnect", 2f);
			}
		}
		
		private void SuccessConnect() {
			if( solveData != null ) {
				solveData.ClearEvent();
			}
		}

		private bool IsAllTileConnected() {
			foreach( var _tile in this.tileList ) {
				if( !_tile.IsAllAnchorConnected() ) {
					return false;
				}
			}
			return true;
		}

		private bool IsTileConnected() {
			foreach( var _tile in this.tileList ) {
				Tile t_left = GetTilebySlot( _tile.SlotX - 1, _tile.SlotY );
				Tile t_right = GetTilebySlot( _tile.SlotX + 1, _tile.SlotY );
				// Up is the +y neighbor. Slots must hold whole numbers because lookup uses exact
				// Vector2 equality. For example, a tile at (0,0) open to the right needs a tile at
				// (1,0) open to the left.
				Tile t_up = GetTilebySlot( _tile.SlotX, _tile.SlotY + 1 );
				Tile t_down = GetTilebySlot( _tile.SlotX, _tile.SlotY - 1 );

				if( _tile.IsConnectLeft ) {
					if( t_left == null || !t_left.IsConnectRight ) { return false; }
				}
				if( _tile.IsConnectRight ) {
					if( t_right == null || !t_right.IsConnectLeft ) { return false; }
				}
				if( _tile.IsConnectUp ) {
					if( t_up == null || !t_up.IsConnectDown ) { return false; }
				}
				if( _tile.IsConnectDown ) {
					if( t_down == null || !t_down.IsConnectUp ) { return false; }
				}
			}
			return true;
		}

		private Tile GetTilebySlot(int x, int y) {
			return GetTilebySlot( new Vector2( x, y ) );
		}

		private Tile GetTilebySlot( Vector2 slot ) {
			foreach( var _tile in this.tileList ) {
				if( _tile.Slot.Equals( slot ) ) {
					return _tile;
				}
			}
			return null;
		}
	}
}
