/*
 * Links MainLogic to the CircleGroup: Initialize passes itself down to the group, and the group's
 * clear comes back up through ClearLevel, which hides orderGroup and forwards the event to
 * MainLogic.
 */
using UnityEngine;

namespace LEVEL61 {
    public class SolveData : MonoBehaviour {
        [Header("[Size Guides]"), SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]"), SerializeField] private CircleGroup circleGroup;
        [SerializeField] private GameObject orderGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic) {
            levelData = logic;

            if(circleGroup != null) {
                circleGroup.Initialize(this);
            }
        }

        public void ClearLevel() {
            if(orderGroup != null) {
                orderGroup.SetActive(false);
            }

            if(levelData != null) {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Width comes from guideWidth and height from guideHeight, and both guides must be
        /// assigned.
        /// </summary>
        public Vector2 GetParentSize() {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
