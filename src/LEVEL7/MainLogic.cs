/*
 * Holds the state for a wheel-turning level. Start initializes the Wheel and hides the last
 * overlay. Reaching the wheel's first angle calls ShowLastOverlay, which shows the overlay and
 * removes the blind. Reaching the second angle calls ClearLevel, and a release at any other angle
 * calls ResetLevel.
 */
using UnityEngine;

namespace LEVEL7
{
	public class MainLogic : MonoBehaviour
	{
		public int PatternIndex;

		[SerializeField] private Blind blindGroup;
		[SerializeField] private Wheel wheelGroup;
		[SerializeField] private GameObject lastOverlay;
		
		private bool isCleared;
		
		#region <Initialize>
		private void Start()
		{
			PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
			
			if (wheelGroup != null)
				wheelGroup.Initialize(this);

			if (lastOverlay != null)
				lastOverlay.SetActive(false);
		}
		#endregion

		public void ShowLastOverlay()
		{
			if (lastOverlay != null)
				lastOverlay.SetActive(true);
			
			if (blindGroup != null)
				blindGroup.Clear();
		}

		public void ClearLevel()
		{
			// ClearLevel may be reached more than once, and this flag keeps the sound and
			// LevelClear to a single run. ResetLevel never clears it.
			if (isCleared)
				return;

			isCleared = true;

			PlaySceneController.Instance.ClearSound();
			
			Debug.Log("Level 7 Clear!");
			
			if (blindGroup != null)
				blindGroup.Clear();

			if (wheelGroup != null)
				wheelGroup.Clear();

			if (lastOverlay != null)
				lastOverlay.SetActive(false);
			
			PlaySceneController.Instance.LevelClear();
		}

		public void ResetLevel()
		{
			// Runs after every wheel release at a wrong angle. It puts the blind back, sets the
			// wheel to zero rotation and step 1, and hides the overlay.
			if (blindGroup != null)
				blindGroup.ResetData();
			
			if (wheelGroup != null)
				wheelGroup.ResetData();
			
			if (lastOverlay != null)
				lastOverlay.SetActive(false);
		}
	}
}
