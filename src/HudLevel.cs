/*
 * Writes the selected level number into this object's Text once, on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudLevel : MonoBehaviour {
	private void Awake () {
		this.GetComponent <Text>().text = LevelController.Instance.SelectedLevel.ToString();
	}
}
