/*
 * Slides the bottom menu's info button, leaderboard button and level selector in from below the
 * group's own area and back out. Initialize records each element's placed position as its shown
 * spot and moves it down by this group's height. It must run before ShowGroup or HideGroup, which
 * tween between the stored spots with staggered delays.
 */
using UnityEngine;
using DG.Tweening;

public class BottomGroup : MonoBehaviour {
	[SerializeField] private RectTransform infoButton;
	[SerializeField] private RectTransform leaderboardButton;
	[SerializeField] private RectTransform levelSelect;

	private RectTransform rect;

	private Vector2 showButtonPos;
	private Vector2 hideButtonPos;
	private Vector2 showLevelPos;
	private Vector2 hideLevelPos;

	public void Initialize (MainMenu main) {
		this.rect = GetComponent <RectTransform> ();
		if (this.rect != null) {
			if (infoButton != null) {
				// Example: an info button at y 50 in a 200-tall group gets a hidden y of -150.
				this.showButtonPos = hideButtonPos = infoButton.anchoredPosition;
				hideButtonPos.y -= rect.sizeDelta.y;
				infoButton.anchoredPosition = hideButtonPos;

				// The leaderboard button keeps its own x but shares the info button's y, so it is
				// only moved when the info button is assigned.
				if (leaderboardButton != null) {
					Vector2 leaderboardPos = leaderboardButton.anchoredPosition;
					leaderboardPos.y = hideButtonPos.y;
					leaderboardButton.anchoredPosition = leaderboardPos;
				}
			}
			
			if (levelSelect != null) {
				this.showLevelPos = hideLevelPos = levelSelect.anchoredPosition;
				hideLevelPos.y -= rect.sizeDelta.y;
				levelSelect.anchoredPosition = hideLevelPos;
			}
		}
	}

	public void ShowGroup () {
		if (levelSelect != null) {
			levelSelect.DOAnchorPos (showLevelPos, 0.8f).SetEase (Ease.OutBack);
		}

		if (infoButton != null) {
			infoButton.DOAnchorPos (showButtonPos, 0.8f).SetDelay (0.2f).SetEase (Ease.OutBack);
		}

		if (leaderboardButton != null) {
			Vector2 pos = leaderboardButton.anchoredPosition;
			pos.y = showButtonPos.y;
			leaderboardButton.DOAnchorPos (pos, 0.8f).SetDelay (0.4f).SetEase (Ease.OutBack);
		}
	}

	public void HideGroup () {
		if (levelSelect != null) {
			// DOKill stops any show tween still running, so the show and hide tweens do not fight
			// over the position.
			levelSelect.DOKill ();
			levelSelect.DOAnchorPos (hideLevelPos, 0.8f).SetDelay (0.2f).SetEase (Ease.InBack);
		}

		if (infoButton != null) {
			infoButton.DOKill ();
			infoButton.DOAnchorPos (hideButtonPos, 0.8f).SetEase (Ease.InBack);
		}

		if (leaderboardButton != null) {
			Vector2 pos = leaderboardButton.anchoredPosition;
			pos.y = hideButtonPos.y;
			leaderboardButton.DOKill ();
			leaderboardButton.DOAnchorPos (pos, 0.8f).SetDelay (0.1f).SetEase (Ease.InBack);
		}
	}
}
