/*
 * Connects the level. It gives itself to the shape group and the goal group so they can call back,
 * hides the goals when asked, and forwards the clear report to MainLogic. GetParentSize takes its
 * width from one guide rect and its height from the other.
 */
using UnityEngine;
namespace LEVEL17 {
    public class SolveData : MonoBehaviour {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField] private ShapeGroup shapeGroup;
        [SerializeField] private GoalGroup goalGroup;
        //-------------------------------------
        private MainLogic levelData;
        //-------------------------------------
        public void Initialize(MainLogic logic) {
            // ClearLevel reports through this reference and does nothing if Initialize never ran.
            levelData = logic;
            if (shapeGroup != null) {
                shapeGroup.Initialize(this);
            }
            if (goalGroup != null) {
                goalGroup.Initialize(this);
            }
        }
        public void HideGoalGroup() {
            if (goalGroup != null) {
                goalGroup.gameObject.SetActive(false);
            }
        }
        public void ClearLevel () {
            if (levelData != null) {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize() {
            // Both guide rects must be assigned; no null check is made here.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
