/*
 * Forwards menu button presses to PlaySceneController, ignoring each one while IsDisabled is set.
 */
using UnityEngine;

public class MenuPanel : MonoBehaviour {
	/// <summary>
	/// Checked first by every action below; while it is true, each button does nothing.
	/// </summary>
	public bool IsDisabled { get; set; }

	public void ToggleHint () {
		if (this.IsDisabled) return;
		PlaySceneController.Instance.ToggleHint ();
	}

	public void ShowOption () {
		if (this.IsDisabled) return;
		PlaySceneController.Instance.ShowOption ();
	}

	public void ExitGame () {
		if (this.IsDisabled) return;
		PlaySceneController.Instance.ExitToMainMenu ();
	}

	public void RestartGame () {
		if (this.IsDisabled) return;
		PlaySceneController.Instance.RestartLevel ();
	}
}
