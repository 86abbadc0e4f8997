/*
 * Tracks which shapes are inside the goal area and asks SolveData to clear the level when the
 * number of distinct shapes inside equals the total shape count. Colliders are tracked separately
 * from shapes, so a shape built from several colliders counts once and only leaves when its last
 * collider exits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL74
{
	public class GoalTrigger : MonoBehaviour {

		SolveData solveData;

		List<Shape> shapeList;
		List<Collider2D> colliderList;

		public void Initialize(SolveData solve) {
			this.solveData = solve;
			this.shapeList = new List<Shape>();
			this.colliderList = new List<Collider2D>();
		}

		private void OnTriggerEnter2D(Collider2D other) {
			Shape shape = other.GetComponent<Shape>();
			if( shape == null ) { return; }
			colliderList.Add( other );

			if( shapeList.Contains( shape ) ) { return; }
			shapeList.Add( shape );

			if( solveData != null ) {
				// With no shape group the total is 0, which never matches.
				if( solveData.GetShapeCount() == shapeList.Count ) {
					solveData.ClearLevel();
				}
			}
		}

		private void OnTriggerExit2D(Collider2D other) {
			Shape shape = other.GetComponent<Shape>();
			if( shape == null ) { return; }

			if( ! shapeList.Contains( shape ) ) { return; }
			// A shape with another of its colliders still inside has not left.
			colliderList.Remove( other );
			if( colliderList.Exists( c => c.GetComponent<Shape>() == shape ) ) { return; }

			shapeList.Remove( shape );
		}
	}
}
