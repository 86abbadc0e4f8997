/*
 * Plays a two-stage reveal before clearing the level. ShowBlind activates the object and widens it
 * to the parent width over one second, grows it to the full parent size over another second, and
 * then calls SolveData.ClearLevel. Nothing runs until Initialize has set both the rect and
 * SolveData.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL76
{
	public class Blind : MonoBehaviour {

		SolveData solveData;
		RectTransform rect;

		public void Initialize(SolveData solve) {
			this.solveData = solve;
			this.rect = GetComponent<RectTransform>();
		}

		public void ShowBlind() {
			if( rect && solveData ) {
				this.gameObject.SetActive( true );
				Vector2 size = new Vector2( solveData.GetParentSize().x, rect.sizeDelta.y );
				rect.DOSizeDelta( size, 1f ).SetEase(Ease.OutQuad).OnComplete( ShowBlindFinish );
			}
		}

		private void ShowBlindFinish() {
			if( rect && solveData ) {
				Vector2 size = solveData.GetParentSize();
				rect.DOSizeDelta( size, 1f ).SetEase(Ease.OutQuad).OnComplete( ShowBlindDone );
			}
		}

		private void ShowBlindDone() {
			if( solveData != null ) {
				solveData.ClearLevel();
			}
		}

	}
}
