/*
 * Runs a puzzle with two grids. Initialize sets up both square groups, with the left one flagged
 * as the group that starts with its answer already selected, and readies both result icons. Each
 * group calls CheckClear when its selection changes. Once both report cleared, SuccessEvent
 * recolors the squares, shows both icons and plays the clear sound, then hands off to the level
 * logic a second later.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL73
{
	public class SolveData : MonoBehaviour {

		[Header("[Size Guides]")]
		[SerializeField] private RectTransform guideWidth;
		[SerializeField] private RectTransform guideHeight;

		[Header("[Game Data]")]
		[SerializeField] private SquareGroup leftGroup;
		[SerializeField] private SquareGroup rightGroup;
		[SerializeField] private ResultIcon result_O;
		[SerializeField] private ResultIcon result_X;

		MainLogic levelData;

		public void Initialize(MainLogic logic) {
			this.levelData = logic;
			if( leftGroup != null ) {
				leftGroup.Initialize( this, true );
			}
			if( rightGroup != null ) {
				rightGroup.Initialize( this, false );
			}

			if( result_O != null ) {
				result_O.Initialize();
			}
			if( result_X != null ) {
				result_X.Initialize();
			}
		}

		public void CheckClear() {
			// Both groups must exist and be cleared, so a missing group blocks success entirely.
			if( leftGroup == null || leftGroup.IsCleared == false ) { return; }
			if( rightGroup == null || rightGroup.IsCleared == false ) { return; }

			SuccessEvent();
		}

		private void SuccessEvent() {
			if( leftGroup != null ) {
				leftGroup.SuccessEvent();
			}
			if( rightGroup != null ) {
				rightGroup.SuccessEvent();
			}
			if( result_O != null ) {
				result_O.ShowIcon();
			}
			if( result_X != null ) {
				result_X.ShowIcon();
			}
			PlaySceneController.Instance.ClearSound();
			// Invoke finds the method by its name string, so renaming ClearEvent breaks this delay
			// without a compile error.
			this.Invoke("ClearEvent", 1f);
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
