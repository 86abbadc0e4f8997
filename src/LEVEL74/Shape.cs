/*
 * A draggable physics piece. Pressing it turns its gravity off and moves it to the front of its
 * siblings, and dragging moves it by the pointer's movement in world space. Releasing it sets
 * gravity to 5 so it drops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL74
{
	public class Shape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

		ShapeGroup shapeGroup;
		RectTransform rect;
		Image[] imageList;
		Rigidbody2D baseRigid;

		Vector2 prevTouchPos;

		public void Initialize(ShapeGroup group) {
			this.shapeGroup = group;
			this.rect = GetComponent<RectTransform>();
			this.imageList = GetComponentsInChildren<Image>();
			this.baseRigid = GetComponent<Rigidbody2D>();
		}

		private void UpdatePos( Vector2 offset ) {
			if( rect != null ) {
				Vector3 moveOffset = new Vector3( offset.x, offset.y, 0 );
				rect.position += moveOffset;
			}
		}

		/// <summary>
		/// On clear, every child image turns green.
		/// </summary>
		public void ClearEvent() {
			foreach( var img in imageList ) {
				img.color = ColorController.Instance.COLOR_GREEN;
			}
		}

		public void OnPointerDown( PointerEventData eventData ) {
			if( this.baseRigid != null ) {
				this.baseRigid.gravityScale = 0f;
			}

			transform.SetAsLastSibling();
			prevTouchPos = Camera.main.ScreenToWorldPoint( eventData.position );
			BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
		}

		public void OnPointerUp( PointerEventData eventData ) {
			if( this.baseRigid != null ) {
				this.baseRigid.gravityScale = 5f;
			}
		}

		public void OnDrag( PointerEventData eventData ) {
			// Both points are converted to world space and only their difference is applied, so
			// the grab offset is kept and the piece doesn't jump under the pointer.
			Vector2 delta = (Vector2)Camera.main.ScreenToWorldPoint( eventData.position ) - prevTouchPos;
			UpdatePos( delta );
			prevTouchPos = Camera.main.ScreenToWorldPoint( eventData.position );
		}

	}
}
