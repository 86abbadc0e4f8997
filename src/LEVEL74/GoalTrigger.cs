using System;
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL74
{
	/// <summary>
	/// Counts distinct shapes inside the basket. The level clears when every shape is inside at the
	/// same moment.
	/// </summary>
	public class GoalTrigger : MonoBehaviour {

		SolveData solveData;

		List<Shape> shapeList;

		public void Initialize(SolveData solve) {
			this.solveData = solve;
			this.shapeList = new List<Shape>();
		}

		private void OnTriggerEnter2D(Collider2D other) {
			Shape shape = other.GetComponent<Shape>();
			if( shape == null ) { return; }

			// One shape can fire several enter events, for example from several colliders. This
			// line makes sure each shape is counted only once.
			if( shapeList.Contains( shape ) ) { return; }
			shapeList.Add( shape );

			if( solveData != null ) {
				if( solveData.GetShapeCount() == shapeList.Count ) {
					solveData.ClearLevel();
				}
			}
		}

		private void OnTriggerExit2D(Collider2D other) {
			Shape shape = other.GetComponent<Shape>();
			if( shape == null ) { return; }

			if( ! shapeList.Contains( shape ) ) { return; }

			// A shape that leaves no longer counts, so all shapes must be inside together.
			shapeList.Remove( shape );
		}
	}
}
