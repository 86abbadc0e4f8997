/*
 * Level entry point. Awake points the Canvas on this object at the main camera, and Start records
 * the pattern index and initializes SolveData. ClearEvent finishes the level one second after its
 * first call and ignores repeats; Invoke reaches the private ClearLevel by name.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL76
{
	public class MainLogic : MonoBehaviour {

		public int PatternIndex;
		[SerializeField] private SolveData solveData;
		bool isCleared;

		private void Awake() {
			GetComponent<Canvas>().worldCamera = Camera.main;
		}

		private void Start() {
			PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;

			if( solveData != null ) {
				solveData.Initialize( this );
			}
		}

		public void ClearEvent() {
			if( isCleared ) { return; }

			isCleared = true;
			Invoke("ClearLevel", 1f);
		}

		private void ClearLevel() {
			Debug.Log("Level 76 Clear!");
			PlaySceneController.Instance.LevelClear();
		}
	}
}
