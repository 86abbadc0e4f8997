/*
 * Holds the tiles and answers grid questions about them: it finds the neighbour of a tile in a
 * direction, checks whether every tile is disabled, and passes tile clicks and blind-state queries
 * through to SolveData.
 */
using UnityEngine;

namespace LEVEL63 {
    public class ButtonGroup : MonoBehaviour {
        [SerializeField] private AreaButton[] buttonList;

        private SolveData solveData;

        public void Initialize(SolveData solve) {
            solveData = solve;

            foreach(AreaButton button in buttonList) {
                button.Initialize(this);
            }
        }

        public void MoveBlind(AreaButton selectbutton) {
            if(solveData != null) {
                solveData.MoveBlind(selectbutton);
            }
        }

        public void ResetButtons() {
            foreach(AreaButton button in buttonList) {
                button.ResetButton();
            }
        }

        /// <summary>
        /// An empty tile list counts as all done.
        /// </summary>
        public bool IsAllButtonDone() {
            foreach(AreaButton button in buttonList) {
                if(button.IsEnabled)
                    return false;
            }
            return true;
        }

        public bool IsBlindProcessing() {
            if(solveData != null) {
                return solveData.IsBlindProcessing();
            }
            return false;
        }

        /// <summary>
        /// Linear search by rounded slot, returning the first match or null when no tile sits
        /// there.
        /// </summary>
        public AreaButton GetButtonbySlot(Vector2 slot) {
            foreach(AreaButton button in buttonList) {
                if(button.SlotX == Mathf.RoundToInt(slot.x) && button.SlotY == Mathf.RoundToInt(slot.y))
                    return button;
            }
            return null;
        }

        /// <summary>
        /// UP adds one to y and DOWN subtracts one. For example, (1, 1) with RIGHT gives (2, 1).
        /// Any other direction returns the same slot, so GetTargetButton then returns the current
        /// tile.
        /// </summary>
        public Vector2 GetTargetSlot(AreaButton current, MOVEDIR targetdir) {
            int x = current.SlotX;
            int y = current.SlotY;

            if(targetdir == MOVEDIR.RIGHT) {
                return new Vector2(x + 1, y);
            }
            if(targetdir == MOVEDIR.LEFT) {
                return new Vector2(x - 1, y);
            }
            if(targetdir == MOVEDIR.UP) {
                return new Vector2(x, y + 1);
            }
            if(targetdir == MOVEDIR.DOWN) {
                return new Vector2(x, y - 1);
            }

            return new Vector2(x, y);
        }

        public AreaButton GetTargetButton(AreaButton current, MOVEDIR targetdir) {
            Vector2 targetslot = GetTargetSlot(current, targetdir);

            return GetButtonbySlot(targetslot);
        }

        /// <summary>
        /// Returns zero when SolveData was never set.
        /// </summary>
        public Vector2 GetParentSize() {
            if(solveData != null) {
                return solveData.GetParentSize();
            }
            return Vector2.zero;
        }

    }
}
