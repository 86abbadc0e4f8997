/*
 * Connects the tiles, the blind and MainLogic. Initialize sets up ButtonGroup and then Blind, and
 * Blind reads its size from GetParentSize. Tile clicks arrive through MoveBlind, which chooses
 * between spawning and moving. Blind calls back ResetLevel or ClearEvent when a move ends.
 */
using UnityEngine;

namespace LEVEL63 {
    public class SolveData : MonoBehaviour {

        [Header("[Size Guides]"), SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]"), SerializeField] private ButtonGroup buttonGroup;
        [SerializeField] private Blind blind;
        

        private MainLogic levelData;

        public void Initialize(MainLogic logic) {
            levelData = logic;

            if(buttonGroup != null) {
                buttonGroup.Initialize(this);
            }

            if(blind != null) {
                blind.Initialize(this);
            }
        }

        public void MoveBlind(AreaButton pushbutton) {
            if(blind != null) {

                // No current tile means the blind has not yet entered the grid or has just left
                // it, so a fresh spawn is needed.
                if(blind.CurrentButton == null) {
                    blind.SpawnBlind(pushbutton);
                }
                else {
                    blind.MoveBlind(pushbutton);
                }
                
            }
        }

        /// <summary>
        /// Only re-enables the tiles; the blind's own state is left as it is.
        /// </summary>
        public void ResetLevel() {
            if(buttonGroup != null) {
                buttonGroup.ResetButtons();
            }
        }

        public void ClearEvent() {
            if(levelData != null) {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Returns false without a blind, so tiles are never blocked in that case.
        /// </summary>
        public bool IsBlindProcessing() {
            if(blind != null)
                return blind.IsProcessing;
            return false;
        }

        /// <summary>
        /// Both guides must be assigned; the blind is sized to half of this value.
        /// </summary>
        public Vector2 GetParentSize() {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
