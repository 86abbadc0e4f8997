/*
 * A tappable piece that records whether it is selected and shows that state with its color. A tap
 * goes through Select to SolveData. SolveData decides whether to call SelectShape, ResetShape or
 * Success, so the piece keeps no record of tap order.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BraviDex;
namespace LEVEL18 {
    public class Shape : MonoBehaviour {
        public int ShapeIndex;
        public bool IsSelected { get; private set; }
        //--------------------------
        private SolveData solveData;
        private Image image;
        //---------------------------------
        public void Initialize(SolveData solve) {
            solveData = solve;
            image = GetComponent<Image>();
        }
        public void SelectShape() {
            // SolveData reads this flag both to detect a repeat tap and to tell when every shape
            // is selected.
            IsSelected = true;
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 0.5f);
            }
        }
        public void ResetShape() {
            // Snaps straight back to blue with no tween, once any running select tween is killed.
            IsSelected = false;
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_BLUE;
            }
        }
        public void Select () {
            // Does nothing until Initialize has supplied a SolveData.
            if (solveData != null) {
                solveData.Select(this);
            }
        }
        public void Success () {
            // Unlike SelectShape, this leaves IsSelected unchanged and uses a longer one-second
            // fade.
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED,1f);
            }
        }
    }
}
