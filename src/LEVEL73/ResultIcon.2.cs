using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL73
{
	/// <summary>
	/// An indicator that stays grey until the level succeeds.
	/// </summary>
	public class ResultIcon : MonoBehaviour {

		Image image;

		public void Initialize() {
			image = GetComponent<Image>();
			if( image != null ) {
				image.color = ColorController.Instance.COLOR_GREY;
			}
		}

		public void ShowIcon() {
			if( image != null ) {
				image.DOKill();
				// Starts from white so the change to yellow reads as a flash.
				image.color = ColorController.Instance.COLOR_WHITE;
				image.DOColor( ColorController.Instance.COLOR_YELLOW, 1f );
			}
		}
	}
}
