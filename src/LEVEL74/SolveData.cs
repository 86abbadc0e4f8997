/*
 * Connects the level's pieces. Initialize sets up the shapes and the goal trigger. ClearLevel,
 * called by the trigger, turns the shapes green, disables the trigger and tells MainLogic to
 * finish. Then, 0.3 seconds later, it plays the clear sound and drops the basket walls.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL74
{
	public class SolveData : MonoBehaviour {

		[Header("[Size Guides]")]
		[SerializeField] private RectTransform guideWidth;
		[SerializeField] private RectTransform guideHeight;

		[Header("[Nodes]")]
		[SerializeField] private ShapeGroup shapeGroup;
		[SerializeField] private BasketGroup basketGroup;
		[SerializeField] private GoalTrigger goalTrigger;

		MainLogic levelData;

		public void Initialize(MainLogic logic) {
			this.levelData = logic;
			if( shapeGroup != null ) {
				shapeGroup.Initialize( this );
			}
			if( goalTrigger != null ) {
				goalTrigger.Initialize( this );
			}
		}

		public int GetShapeCount() {
			if( shapeGroup != null ) {
				return shapeGroup.GetShapeCount();
			}
			return 0;
		}

		public void ClearLevel() {
			this.Invoke("ClearEvent", 0.3f);
			if( shapeGroup != null ) {
				shapeGroup.ClearEvent();
			}
			if( goalTrigger != null ) {
				// Deactivating the trigger stops its enter and exit callbacks, so ClearLevel isn't
				// reached again while the walls fall.
				goalTrigger.gameObject.SetActive( false );
			}
			if( levelData != null ) {
				levelData.ClearEvent();
			}
		}

		private void ClearEvent() {
			PlaySceneController.Instance.ClearSound();
			if( basketGroup != null ) {
				basketGroup.ClearEvent();
			}
		}

		public Vector2 GetParentSize() {
			return new Vector2( guideWidth.rect.width, guideHeight.rect.height );
		}

	}
}
