/*
 * Covers the screen with a fading background and spinner while a level loads. ShowPanel blocks
 * touches, fades the background in over 0.3 seconds and then the spinner over 1 second, then loads
 * the level and shows the HUD. HidePanel fades them out in reverse order and re-enables touches at
 * the end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BraviDex;

public class LoadingScreen : MonoBehaviour {
	[SerializeField] private Image background;
	[SerializeField] private Text spinner;
	[SerializeField] private GameObject hud;

	public bool IsShowing { get; private set; }

	private void Awake () {
		gameObject.SetActive (true);
		if (hud != null) {
			hud.SetActive (false);
		}
	}

	private void UnLockTouch () {
		if (background != null) {
			// The background's raycastTarget is what blocks touches to the UI beneath it.
			background.raycastTarget = false;
		}
		this.IsShowing = false;
	}

	private void LockTouch () {
		if (background != null) {
			background.raycastTarget = true;
		}
		this.IsShowing = true;
	}

	public void ShowPanel () {
		LockTouch ();
		ShowBackground ();
	}

	public void HidePanel () {
		// Touches stay blocked and IsShowing stays true until the background fade-out completes.
		HideSpinner ();
	}

	private void ShowBackground () {
		if (background != null) {
			Color color = background.color;
			color.a = 1f;
			background.DOColor (color, 0.3f).OnComplete (ShowSpinner);
		}
	}

	private void ShowSpinner () {
		if (spinner != null) {
			Color color = spinner.color;
			color.a = 1f;
			spinner.DOColor (color, 1f).OnComplete (ShowDone);
		}

		AudioManager.Instance.PlaySound (AudioManager.Instance.loadingClip);
	}

	private void ShowDone () {
		LockTouch ();
		PlaySceneController.Instance.LoadLevel ();
		if (hud != null) {
			hud.SetActive (true);
		}
	}

	private void HideSpinner () {
		if (spinner != null) {
			Color color = spinner.color;
			color.a = 0f;
			spinner.DOColor (color, 0.5f).OnComplete (HideBackground);
		}
	}

	private void HideBackground () {
		if (background != null) {
			Color color = background.color;
			color.a = 0f;
			background.DOColor (color, 1f).OnComplete (UnLockTouch);
		}
	}
}
