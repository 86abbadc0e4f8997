/*
 * Passes the clear event on to each wall in the inspector list.
 */
using UnityEngine;

namespace LEVEL74
{
	public class BasketGroup : MonoBehaviour {

		public BasketWall[] wallList;

		public void ClearEvent() {
			foreach( var wall in wallList ) {
				wall.ClearEvent();
			}
		}
	}
}
