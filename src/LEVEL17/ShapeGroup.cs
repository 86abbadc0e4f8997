/*
 * Holds every piece under it and judges them each time one snaps. When all pieces are done, it
 * hides the goals, flashes the pieces in index order and plays the clear sound. After the flashes
 * it slides itself down and reports the clear through SolveData once the slide ends. When every
 * piece sits on some goal but not all of them match, every piece returns to its start.
 */
using UnityEngine;
using DG.Tweening;
namespace LEVEL17 {
    public class ShapeGroup : MonoBehaviour {
        public bool IsDone { get; private set; }
        private SolveData solveData;
        private RectTransform rect;
        /// <summary>
        /// Filled once in Initialize from the children. Every check and effect loops over this
        /// array.
        /// </summary>
        private Shape[] shapeList;
        //----------------------------------------------
        public void Initialize (SolveData solve) {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            shapeList = GetComponentsInChildren<Shape>();
            foreach (var shape in shapeList) {
                shape.Initialize(this);
            }
        }
        public void CheckClear () {
            if (IsClear()) {
                IsDone = true;
                if (solveData != null) {
                    solveData.HideGoalGroup();
                }
                foreach (var shape in shapeList) {
                    shape.Success(0.5f + shape.ShapeIndex * 0.2f);
                }
                PlaySceneController.Instance.ClearSound();
                // Waits until the last flash has begun. For example, with three pieces of index 0
                // to 2, the flashes start at 0.5, 0.7 and 0.9 s, and ClearEvent runs at 0.5 + 3 ×
                // 0.2 = 1.1 s.
                Invoke (nameof(ClearEvent), 0.5f + (shapeList.Length * 0.2f));
            } else {
                // A partly filled board is left alone; only a full board with a wrong match is
                // reset.
                if (IsAllSnap()) {
                    foreach (var shape in shapeList) {
                        shape.ResetPos ();
                    }
                }
                IsDone = false;
            }
        }
        private void ClearEvent () {
            if (rect != null) {
                var endPos = rect.anchoredPosition;
                // Moves down by its own height in anchored units. For example, a height of 400 at
                // y 0 ends at y -400.
                endPos.y -= rect.sizeDelta.y;
                // The clear is reported only when the slide tween completes.
                rect.DOAnchorPos(endPos, 1f).SetEase(Ease.InBack).OnComplete(ClearLevel);
            }
            foreach (var shape in shapeList) {
                shape.ShowResult();
            }
        }
        private void ClearLevel() {
            if (solveData != null) {
                solveData.ClearLevel();
            }
        }
        bool IsClear () {
            foreach (var shape in shapeList) {
                if (!shape.IsDone) {
                    return false;
                }
            }
            return true;
        }
        bool IsAllSnap () {
            foreach (var shape in shapeList) {
                if (shape.SnapGoal == null) {
                    return false;
                }
            }
            return true;
        }
    }
}
