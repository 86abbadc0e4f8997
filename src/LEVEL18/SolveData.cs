/*
 * Runs a tap-in-order puzzle. Each Shape child can be tapped once, and the order of taps is kept
 * in a list. Tapping a shape that is already selected clears every selection. Once all shapes are
 * selected, the order is checked against ShapeIndex values 1, 2, 3 and so on. A match makes every
 * shape flash and reports the clear; otherwise the selections are cleared half a second later.
 */
using UnityEngine;
using System.Collections.Generic;
namespace LEVEL18 {
    public class SolveData : MonoBehaviour {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        private MainLogic levelData;
        private Shape[] shapeList;
        /// <summary>
        /// Keeps the taps in order; IsClearLevel compares this list against the expected indices.
        /// </summary>
        private List<Shape> selectedShape;
        //---------------
        public void Initialize(MainLogic logic) {
            levelData = logic;
            shapeList = GetComponentsInChildren<Shape>();
            selectedShape = new List<Shape>();
            foreach (var shape in shapeList) {
                shape.Initialize(this);
            }
        }
        public void Select (Shape shape) {
            // While all shapes are selected, taps are ignored. This blocks input during the 0.5 s
            // before a wrong order resets, and after a clear.
            if (IsAllShapeSelected()) return;
            if (shape.IsSelected) {
                ResetShapes();
                return;
            }
            shape.SelectShape();
            selectedShape.Add(shape);
            if (IsAllShapeSelected()) {
                CheckClear();
            }
        }
        private void ResetShapes () {
            selectedShape.Clear();
            foreach (var shape in shapeList) {
                shape.ResetShape();
            }
        }
        private void CheckClear () {
            if (IsClearLevel()) {
                ClearLevel();
            } else {
                // The delay lets the wrong last selection be seen before everything turns blue
                // again.
                Invoke(nameof(ResetShapes), 0.5f);
            }
        }
        private bool IsClearLevel () {
            // Only a complete selection can pass.
            if (shapeList.Length != selectedShape.Count) {
                return false;
            }
            // Indices must start at 1 and rise by one. For example, taps on shapes 1, 2, 3 pass,
            // while 1, 3, 2 fails at the second tap.
            var targetindex = 1;
            foreach (var shape in selectedShape) {
                if (shape.ShapeIndex != targetindex) {
                    return false;
                }
                targetindex++;
            }
            return true;
        }
        private bool IsAllShapeSelected () {
            foreach (var shape in shapeList) {
                if (!shape.IsSelected) {
                    return false;
                }
            }
            return true;
        }
        private void ClearLevel () {
            foreach (var shape in shapeList) {
                shape.Success();
            }
            if (levelData != null) {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize() {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
