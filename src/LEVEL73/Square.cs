/*
 * A clickable grid cell that toggles between selected (yellow) and unselected (grey). It reports
 * each toggle to its SquareGroup, which checks whether the selection matches the answer. After
 * Success the cell ignores clicks and keeps its final color.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL73
{
	public class Square : MonoBehaviour, IPointerClickHandler {

		[SerializeField] Vector2 slot;
		public Vector2 Slot { get { return slot; } }
		public int SlotX { get { return Mathf.RoundToInt( slot.x ); } }
		public int SlotY { get { return Mathf.RoundToInt( slot.y ); } }

		SquareGroup squareGroup;

		Image image;

		public bool IsSelected { get; private set; }
		bool IsSuccess { get; set; }

		public void Initialize(SquareGroup group) {
			this.squareGroup = group;
			image = GetComponent<Image>();
		}

		/// <summary>
		/// With isInit the cell turns yellow at once and skips the clear check, because the group
		/// runs its own check after setting up every cell. A click instead flashes white and fades
		/// to yellow over half a second.
		/// </summary>
		public void SelectSquare( bool isInit = false ) {
			IsSelected = true;
			if( image != null ) {
				if( isInit ) {
					image.color = ColorController.Instance.COLOR_YELLOW;
				}
				else {
					// DOKill stops any running color tween so it can't overwrite the color set
					// here.
					image.DOKill();
					image.color = ColorController.Instance.COLOR_WHITE;
					image.DOColor( ColorController.Instance.COLOR_YELLOW, 0.5f );
				}
			}
			if( !isInit && squareGroup != null ) {
				squareGroup.CheckClear();
			}
		}

		private void UnSelectSquare() {
			IsSelected = false;
			if( image != null ) {
				image.DOKill();
				image.DOColor( ColorController.Instance.COLOR_GREY, 0.2f );
			}
			if( squareGroup != null ) {
				squareGroup.CheckClear();
			}
		}

		public void Success( bool isLeft ) {
			IsSuccess = true;
			if( image != null ) {
				image.DOKill();

				// Selected cells fade from white to blue on the left grid or red on the right,
				// while unselected ones snap to grey.
				if( IsSelected ) {
					image.color = ColorController.Instance.COLOR_WHITE;
					if( isLeft ) {
						image.DOColor( ColorController.Instance.COLOR_BLUE, 1f );
					}
					else {
						image.DOColor( ColorController.Instance.COLOR_RED, 1f );
					}
				}
				else {
					image.color = ColorController.Instance.COLOR_GREY;
				}
			}
		}

		public void OnPointerClick( PointerEventData eventData ) {
			if( IsSuccess ) { return; }
			
			if( IsSelected ) {
				UnSelectSquare();
			}
			else {
				SelectSquare();
			}
			BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
		}

	}
}
