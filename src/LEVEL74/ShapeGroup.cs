/*
 * Collects the child shapes once at Initialize, hands itself to each, and later passes on the
 * clear event. GetShapeCount is the total that GoalTrigger must see inside the goal.
 */
using UnityEngine;

namespace LEVEL74
{
	public class ShapeGroup : MonoBehaviour {

		SolveData solveData;
		Shape[] shapeList;

		public void Initialize(SolveData solve) {
			this.solveData = solve;
			this.shapeList = GetComponentsInChildren<Shape>();

			foreach( var shape in this.shapeList ) {
				shape.Initialize( this );
			}
		}

		public void ClearEvent() {
			foreach( var shape in this.shapeList ) {
				shape.ClearEvent();
			}
		}

		public int GetShapeCount() {
			return this.shapeList.Length;
		}
	}
}
