/*
 * Relays between the tile board and the level logic. Initialize hands itself to the TileGroup, and
 * ClearEvent passes the solved signal on to MainLogic. GetParentSize reports one guide's width and
 * the other guide's height.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL75
{
	public class SolveData : MonoBehaviour {

		[Header("[Size Guides]")]
		[SerializeField] private RectTransform guideWidth;
		[SerializeField] private RectTransform guideHeight;

		[Header("[Game Data]")]
		[SerializeField] private TileGroup tileGroup;
		
		MainLogic levelData;

		public void Initialize(MainLogic logic) {
			this.levelData = logic;
			if( tileGroup != null ) {
				tileGroup.Initialize( this );
			}
		}

		public void ClearEvent() {
			if( levelData != null ) {
				levelData.ClearEvent();
			}
		}

		public Vector2 GetParentSize() {
			return new Vector2( guideWidth.rect.width, guideHeight.rect.height );
		}

	}
}
