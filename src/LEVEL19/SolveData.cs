/*
 * Gives itself to the circle group at start and forwards that group's clear report to MainLogic,
 * which ignores repeats. GetParentSize returns the width of one guide rect and the height of the
 * other.
 */
using UnityEngine;
namespace LEVEL19 {
    public class SolveData : MonoBehaviour {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField] private CircleGroup circleGroup;
        //---------------
        private MainLogic levelData;
        //--------------
        public void Initialize(MainLogic logic) {
            levelData = logic;
            if (circleGroup != null) {
                // Without an assigned circle group, no circle is ever set up and the level cannot
                // be cleared.
                circleGroup.Initialize(this);
            }
        }
        public void ClearLevel () {
            if (levelData != null) {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize() {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
