/*
 * Runs the level-clear screen as a chain of tween callbacks. ShowClear fades the background in,
 * then ShowClearMark plays the mark, locker, sound and banner. ClearMarkDone reveals the text and
 * slides the level selector and exit button in. StartGame and ExitFromGame both reverse this
 * through HideEvent, which ends by handing the given callback to the transition blind.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BraviDex;

public class LevelClear : MonoBehaviour {
	[Header ("[Size Guides]")]
	[SerializeField] private RectTransform guideWidth;
	[SerializeField] private RectTransform guideHeight;

	[Header ("[Contents]")]
	[SerializeField] private Image background;
	[SerializeField] private ClearMark clearMark;
	[SerializeField] private Text clearText;

	[SerializeField] private LevelSelect levelSelect;
	[SerializeField] private Locker lockerGroup;

	[SerializeField] private RectTransform exitButton;

	[SerializeField] private TransitionBlind blind;

	[Header ("[Sound Clip]")]
	[SerializeField] private AudioClip clearAudio;

	private Vector2 showLevelPos;
	private Vector2 hideLevelPos;
	private Vector2 showExitPos;
	private Vector2 hideExitPos;

	public bool IsShowing { get; private set; }

	private void Awake () {
		if (clearText != null) {
			clearText.gameObject.SetActive (false);
		}
	}

	private void Start () {
		if (clearMark != null) {
			clearMark.Initialize (this);
		}

		if (lockerGroup != null) {
			// No MainMenu is passed, so the locker's show and hide completions neither show a
			// bottom group nor start a game from the main scene.
			lockerGroup.Initialize (null, GetParentSize ());
		}

		if (levelSelect != null) {
			RectTransform rt = levelSelect.GetComponent <RectTransform> ();
			if (rt != null) {
				this.showLevelPos = hideLevelPos = rt.anchoredPosition;
				// Hides the selector one parent height below; for example, a 1920-tall guide gives
				// y -1920.
				hideLevelPos.y = GetParentSize().y * -1f;
				rt.anchoredPosition = hideLevelPos;
			}
		}

		if (exitButton != null) {
			this.showExitPos = hideExitPos = this.exitButton.anchoredPosition;
			// The exit button is hidden by moving it up to a y equal to its own height.
			hideExitPos.y = this.exitButton.sizeDelta.y;
			this.exitButton.anchoredPosition = hideExitPos;
		}

		if (background != null) {
			Color c = background.color;
			// Alpha starts at 0 so the DOFade in ShowClear animates from fully transparent.
			c.a = 0f;
			background.color = c;
		}
	}

	public void ShowClear () {
		this.IsShowing = true;
		if (background != null) {
			// The rest of the show chain starts only when this fade completes.
			background.DOFade (1f, 0.5f).OnComplete (ShowClearMark);
		}
	}

	private void ShowClearDone () {
		// Interstitial ads are only requested once level 20 or higher is selected.
		if (LevelController.Instance.SelectedLevel >= 20) {
			AdMobController.Instance.ShowInterstitialAd (false);
		}
	}

	private void ShowClearMark () {
		if (clearMark != null) {
			clearMark.ShowClearMark ();
		}

		if (this.lockerGroup != null) {
			// The locker starts sliding in half a second after the mark starts.
			this.lockerGroup.ShowLocker (0.5f);
		}

		AudioManager.Instance.PlaySound (AudioManager.Instance.levelClearClip);

		AdMobController.Instance.ShowBanner ();
	}

	public void ClearMarkDone () {
		if (clearText != null) {
			clearText.gameObject.SetActive (true);
		}

		if (levelSelect != null) {
			levelSelect.UpdateLevelText();

			RectTransform rt = levelSelect.GetComponent <RectTransform> ();
			if (rt != null) {
				// The ad check waits until the selector has fully slid in.
				rt.DOAnchorPos (showLevelPos, 1f).SetEase (Ease.OutBack).OnComplete (ShowClearDone);
			} else {
				levelSelect.gameObject.SetActive (true);
			}
		}

		if (exitButton != null) {
			this.exitButton.DOAnchorPos (showExitPos, 0.5f).SetEase (Ease.OutBack);
		}
	}

	private void HideEvent (System.Action callback) {
		if (this.lockerGroup != null) {
			this.lockerGroup.BeginHideEvent();
		}

		if (levelSelect != null) {
			RectTransform rt = levelSelect.GetComponent <RectTransform> ();
			if (rt != null) {
				rt.DOAnchorPos (hideLevelPos, 1f).SetEase (Ease.InBack);
			}
		}

		if (exitButton != null) {
			this.exitButton.DOAnchorPos (hideExitPos, 0.5f).SetEase (Ease.InBack);
		}

		if (this.blind != null) {
			this.blind.ShowBlind (callback, 2f);
		}
	}

	public void StartGame () {
		AudioManager.Instance.PlaySound (AudioManager.Instance.startClip);
		this.HideEvent (ProcessLoad);
	}

	public void ExitFromGame (System.Action callback) {
		this.HideEvent (callback);
	}

	/// <summary>
	/// Runs as the callback handed to the blind in HideEvent.
	/// </summary>
	private void ProcessLoad () {
		SceneManager.LoadSceneAsync ("PlayScene", LoadSceneMode.Single);
	}
	
	// Helpers
	public Vector2 GetParentSize () {
		// Both size guides must be assigned; the width comes from one and the height from the
		// other.
		return new Vector2 (this.guideWidth.rect.width, this.guideHeight.rect.height);
	}
}
