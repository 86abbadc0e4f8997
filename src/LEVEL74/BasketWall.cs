/*
 * On clear, adds a dynamic Rigidbody2D with gravity scale 1 so the wall falls under physics.
 */
using UnityEngine;

namespace LEVEL74
{
	public class BasketWall : MonoBehaviour {

		public void ClearEvent() {
			Rigidbody2D body = gameObject.AddComponent<Rigidbody2D>();
			if( body != null ) {
				body.bodyType = RigidbodyType2D.Dynamic;
				body.gravityScale = 1f;
			}
		}

	}
}
