/*
 * A pipe-style tile that turns its inner graphic 90 degrees per click and keeps four connection
 * flags in step with that rotation, so TileGroup can test whether neighboring openings meet.
 * Initialize starts each tile at a random quarter turn. The flags change as soon as a turn starts,
 * but the group check only runs when the 0.2 second tween completes. On Success the background
 * fades out and the inner art turns red for the dot and blue for the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL75
{
	public class Tile : MonoBehaviour, IPointerClickHandler {

		public TILETYPE TileType;
		public bool IsConnectUp;
		public bool IsConnectRight;
		public bool IsConnectDown;
		public bool IsConnectLeft;

		[SerializeField] private RectTransform innerGroup;
		[SerializeField] private Image dotImage;

		[SerializeField] private Vector2 slot;
		public Vector2 Slot { get { return slot; } }
		public int SlotX { get { return Mathf.RoundToInt( slot.x ); } }
		public int SlotY { get { return Mathf.RoundToInt( slot.y ); } }

		TileGroup tileGroup;
		Image image;
		Image[] innerImages;

		float currentAngle;
		bool isRotating;

		public void Initialize(TileGroup group) {
			this.tileGroup = group;
			this.image = GetComponent<Image>();
			this.innerImages = GetComponentsInChildren<Image>();

			MixAngle();
		}

		public void UpdateRotate() {
			if( innerGroup != null ) {
				// Only one turn runs per tile at a time, so clicks during a running tween are
				// ignored.
				if( isRotating ) { return; }

				currentAngle += 90;

				isRotating = true;
				Quaternion q = Quaternion.Euler( 0, 0, currentAngle );

				innerGroup.DOKill();
				innerGroup.DOLocalRotateQuaternion( q, 0.2f ).OnComplete( UpdateRotateDone );
				UpdateRotateMarker();
			}
		}

		private void UpdateRotateMarker() {
			bool tmpLeft = IsConnectLeft;
			bool tmpRight = IsConnectRight;
			bool tmpUp = IsConnectUp;
			bool tmpDown = IsConnectDown;

			// Each call is a quarter turn counterclockwise, matching the positive z rotation. For
			// example, a tile open up and right becomes open left and up.
			IsConnectLeft = tmpUp;
			IsConnectDown = tmpLeft;
			IsConnectRight = tmpDown;
			IsConnectUp = tmpRight;
		}

		private void MixAngle() {
			if( innerGroup != null ) {
				int d = Random.Range( 0, 4 );
				currentAngle = d * 90;
				Quaternion q = Quaternion.Euler( 0, 0, currentAngle );
				innerGroup.localRotation = q;
				// Repeating the flag rotation d times keeps the flags consistent with the random
				// start angle. For d = 2, an up opening ends up facing down.
				if( d > 0 ) {
					for( int i=0; i<d; i++ ) {
						UpdateRotateMarker();
					}
				}
			}
		}

		private void UpdateRotateDone() {
			if( currentAngle >= 360f ) {
				currentAngle -= 360f;
			}

			if( innerGroup != null ) {
				innerGroup.localRotation = Quaternion.Euler( 0, 0, currentAngle );
			}
			isRotating = false;
			if( tileGroup != null ) {
				tileGroup.CheckClear();
			}
		}

		public void Success() {
			if( innerGroup != null ) {
				innerGroup.localScale = Vector3.one;
			}
			if( image != null ) {
				image.color = ColorController.Instance.COLOR_WHITE;
				image.DOFade( 0f, 1f );
			}
			UpdateInnerColor();
		}

		private void UpdateInnerColor() {
			foreach( var img in innerImages ) {
				if( img.Equals( image ) ) { continue; }

				if( img.Equals( dotImage ) ) {
					img.DOColor( ColorController.Instance.COLOR_RED, 0.5f );
				}
				else {
					img.DOColor( ColorController.Instance.COLOR_BLUE, 0.5f );
				}
			}
		}

		public bool IsAllAnchorConnected() {
			if( TileType == TILETYPE.STRAIT ) {
				return ( Mathf.Abs( currentAngle ) == 0f || Mathf.Abs( currentAngle ) == 180f );
			}
			else {
				return ( currentAngle == 0f );
			}
		}

		public void OnPointerClick( PointerEventData eventData ) {
			if( tileGroup && tileGroup.IsDone ) { return; }
			UpdateRotate();
			BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
		}
	}
}
