/*
 * Passes itself to NumberEvent on Initialize and relays that counter's clear to MainLogic;
 * GetParentSize combines the width of one guide with the height of the other.
 */
using UnityEngine;

namespace LEVEL62 {
    public class SolveData : MonoBehaviour {
        [Header("[Size Guides]"), SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]"), SerializeField] private NumberEvent numberEvent;

        private MainLogic levelData;

        public void Initialize(MainLogic logic) {
            levelData = logic;

            if(numberEvent != null) {
                numberEvent.Initialize(this);
            }
        }

        public void ClearEvent() {
            if(levelData != null) {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize() {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
