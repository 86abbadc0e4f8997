/*
 * Wires level 36's parts together. Initialize stores MainLogic and initializes ButtonGroup and
 * Blind with this object. Button presses then come back through MoveBlind, and completion goes out
 * through ClearLevel to MainLogic.ClearEvent. Two guide RectTransforms supply the play area size.
 */
using UnityEngine;

namespace LEVEL36
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private ButtonGroup buttonGroup;
        [SerializeField] private Blind blind;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(buttonGroup != null)
            {
                buttonGroup.Initialize(this);
            }

            if(blind != null)
            {
                blind.Initialize(this);
            }
        }

        /// <summary>
        /// While the blind has no CurrentButton, the first press spawns it at the pressed button;
        /// later presses move it to that button.
        /// </summary>
        public void MoveBlind(AreaButton pushbutton)
        {
            if (blind != null)
            {
                if(blind.CurrentButton == null)
                {
                    blind.SpawnBlind(pushbutton);
                }
                else
                {
                    blind.MoveBlind(pushbutton);
                }
            }
        }

        /// <summary>
        /// Only the buttons are reset; the blind is left as it is.
        /// </summary>
        public void ResetLevel()
        {
            if(buttonGroup != null)
            {
                buttonGroup.ResetButtons();
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public bool IsBlindProcessing()
        {
            if(blind != null)
            {
                return blind.IsProcessing;
            }

            return false;
        }

        /// <summary>
        /// Width comes from guideWidth and height from guideHeight; both must be assigned or this
        /// throws.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
