/*
 * Sets up the main menu's locker and bottom group, shows the locker 0.3 seconds after Initialize,
 * and starts music. The locker calls back into ShowBottom once it is in. StartGame hides both, and
 * the locker's hide completion starts the game through MainSceneController.
 */
using UnityEngine;
using BraviDex;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
	[Header ("[Size Guides]")]
	[SerializeField] private RectTransform guideWidth;
	[SerializeField] private RectTransform guideHeight;

	[Header ("[Contents]")]
	[SerializeField] private Locker lockerGroup;
	[SerializeField] private BottomGroup bottomGroup;

	public void Initialize() {
		if (this.lockerGroup != null) {
			this.lockerGroup.Initialize (this, GetParentSize());
		}

		if (this.bottomGroup != null) {
			this.bottomGroup.Initialize (this);
		}
		
		// Invoke uses the method name string, so it must match ShowLocker.
		Invoke ("ShowLocker", 0.3f);

		AudioManager.Instance.PlayMusic (0, false);
	}

	private void ShowLocker () {
		if (this.lockerGroup != null) {
			this.lockerGroup.ShowLocker (0f);
		}
	}

	public void ShowBottom () {
		if (this.bottomGroup != null) {
			this.bottomGroup.ShowGroup();
		}
	}

	public void StartGame () {
		AudioManager.Instance.PlaySound (AudioManager.Instance.startClip);
		if (this.lockerGroup != null) {
			this.lockerGroup.BeginHideEvent();
		}
		if (this.bottomGroup != null) {
			this.bottomGroup.HideGroup();
		}
	}

	public void ShowInfo () {
		MainSceneController.Instance.ShowInfo ();
	}

	public void ShowLeaderboard () {
		GameServiceController.Instance.ShowLeaderboard ("Basic");
	}
	
	//Helpers
	public Vector2 GetParentSize () {
		// Both size guides must be assigned; the result sets the locker's slide distances.
		return new Vector2 (this.guideWidth.rect.width, this.guideHeight.rect.height);
	}
}
