/*
 * Steps the selected level up or down from two buttons, with hold-to-repeat. It wraps around
 * within the unlocked range and shows the result in a Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BraviDex;

public class LevelSelect : MonoBehaviour {
	[SerializeField] private Text levelText;
	[SerializeField] private Button prevButton;
	[SerializeField] private Button nextButton;

	private float currentHoldDelay = 0f;
	private float holdDetectDelay = 0.2f;
	private bool isHoldPrev = false;
	private bool isHoldNext = false;

	/// <summary>
	/// A press steps once immediately. While a button is held, Update steps again every 0.2
	/// seconds, and the timer resets as soon as both buttons are released.
	/// </summary>
	private void Update() {
		if (isHoldNext == false && isHoldPrev == false) {
			currentHoldDelay = 0f;
			return;
		}
		currentHoldDelay += Time.deltaTime;
		if (currentHoldDelay >= holdDetectDelay) {
			if (isHoldNext) {
				NextLevel ();
			}
			if (isHoldPrev) {
				PrevLevel ();
			}
			currentHoldDelay = 0f;
		}
	}

	public void OnPrevButtonDown () {
		AudioManager.Instance.PlaySound (AudioManager.Instance.buttonClip);
		PrevLevel ();
		this.isHoldPrev = true;
	}

	public void OnPrevButtonUp () {
		this.isHoldPrev = false;
	}

	public void OnNextButtonDown () {
		AudioManager.Instance.PlaySound (AudioManager.Instance.buttonClip);
		NextLevel ();
		this.isHoldNext = true;
	}

	public void OnNextButtonUp () {
		this.isHoldNext = false;
	}

	public void UpdateLevelText () {
		int _level = LevelController.Instance.SelectedLevel;
		if (levelText != null) {
			levelText.text = _level.ToString();
		}
	}

	public void PrevLevel () {
		int _level = LevelController.Instance.GetPrevLevel ();
		// Going below 1 wraps to the highest unlocked level, which is best plus one capped at
		// LevelCount: best 7 of 50 gives 8, and best 50 gives 50.
		if (_level < 1) {
			_level = LevelController.Instance.GetBestLevel () + 1;
			if (_level > LevelController.Instance.LevelCount) {
				_level = LevelController.Instance.LevelCount;
			}
		}
		LevelController.Instance.SelectedLevel = _level;
		this.UpdateLevelText();
	}

	public void NextLevel () {
		int _level = LevelController.Instance.GetNextLevel ();
		// Going past LevelCount or past best plus one wraps to 1: with best 7, stepping from 8
		// gives 9, which becomes 1.
		if (_level > LevelController.Instance.LevelCount || _level > (LevelController.Instance.GetBestLevel () + 1)) {
			_level = 1;
		}
		LevelController.Instance.SelectedLevel = _level;
		this.UpdateLevelText();
	}
}
