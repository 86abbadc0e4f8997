/*
 * Slides a locker panel in from the left and turns its lock piece, then reverses both on hide.
 * Initialize sets the positions. With a MainMenu, the locker also shows the bottom group once it
 * is in and starts the game once it is hidden.
 */
using UnityEngine;
using DG.Tweening;
using BraviDex;

public class Locker : MonoBehaviour {
	[SerializeField] private RectTransform lockPiece;

	private MainMenu mainMenu;
	private RectTransform rect;

	private Vector2 showPos;
	private Vector2 hidePos;

	public void Initialize (MainMenu main, Vector2 parentSize) {
		mainMenu = main;
		rect = GetComponent <RectTransform> ();
		if (rect != null) {
			this.showPos = this.hidePos = rect.anchoredPosition;
			// With a 1080-wide parent, the shown x is -540 and the hidden x is -1620.
			showPos.x = parentSize.x * 0.5f * -1f;
			hidePos.x = parentSize.x * 1.5f * -1f;
			rect.anchoredPosition = hidePos;
		}

		if (this.lockPiece != null) {
			this.lockPiece.localRotation = Quaternion.Euler (0f, 0f, 180f);
		}
	}

	public void ShowLocker (float delay = 0f) {
		// Invoke looks the method up by its name, so renaming ShowLockerProcess breaks this call.
		Invoke ("ShowLockerProcess", delay);
	}

	private void ShowLockerProcess () {
		if (rect != null) {
			rect.DOAnchorPos (showPos, 1f).SetEase (Ease.OutBack).OnComplete (ShowLockerDone);
		}
		AudioManager.Instance.PlaySound (AudioManager.Instance.lockerSlideClip);
	}

	private void ShowLockerDone () {
		if (this.lockPiece != null) {
			this.lockPiece.DOKill ();
			this.lockPiece.DOLocalRotateQuaternion (Quaternion.identity, 1f).SetEase (Ease.OutBack);
		}
		AudioManager.Instance.PlaySound (AudioManager.Instance.lockerClip);
		if (mainMenu != null) {
			mainMenu.ShowBottom ();
		}
	}

	public void BeginHideEvent () {
		if (this.lockPiece != null) {
			this.lockPiece.DOKill ();
			// The lock piece turns back first, and the slide out starts only when that rotation
			// completes.
			this.lockPiece.DOLocalRotateQuaternion (Quaternion.Euler (0f, 0f, 180f), 1f).SetEase (Ease.InBack).OnComplete (HideLocker);
		}
	}

	private void HideLocker () {
		if (rect != null) {
			rect.DOAnchorPos (hidePos, 1f).SetEase (Ease.InBack).OnComplete (HideLockerDone);
		}
		AudioManager.Instance.PlaySound (AudioManager.Instance.lockerClip);
	}

	private void HideLockerDone () {
		if (mainMenu != null) {
			MainSceneController.Instance.StartGame ();
		}
	}
}
