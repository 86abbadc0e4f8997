/*
 * Holds a fixed grid of AreaButton components, each placed at integer slot coordinates, and passes
 * their requests on to the SolveData it was given. Initialize must run first, because it stores
 * SolveData and hands this group to every button. Until then, MoveBlind does nothing,
 * IsBlindProcessing returns false and GetParentSize returns Vector2.zero. To find a neighbour, a
 * button and a MOVEDIR are turned into the adjacent slot, then the array is searched for the
 * button sitting there.
 */
using UnityEngine;

namespace LEVEL36
{
    public class ButtonGroup : MonoBehaviour
    {
        [SerializeField] private AreaButton[] buttonList;

        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            foreach (AreaButton button in buttonList)
            {
                button.Initialize(this);
            }
        }

        public void MoveBlind(AreaButton selectbutton)
        {
            if(solveData != null)
            {
                solveData.MoveBlind(selectbutton);
            }
        }

        public void ResetButtons()
        {
            foreach(AreaButton button in buttonList)
            {
                button.ResetButton();
            }
        }

        /// <summary>
        /// Returns true only when no button reports IsEnabled, so an empty array also yields true.
        /// </summary>
        public bool IsAllButtonDone()
        {
            foreach (AreaButton button in buttonList)
            {
                if (button.IsEnabled)
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsBlindProcessing()
        {
            if(solveData != null)
            {
                return solveData.IsBlindProcessing();
            }

            return false;
        }

        /// <summary>
        /// Linear scan that rounds each slot component to the nearest int before comparing, so
        /// (2.4, 1.6) matches slot (2, 2). If two buttons share a slot, the first in the array
        /// wins; null when none matches.
        /// </summary>
        public AreaButton GetButtonbySlot(Vector2 slot)
        {
            foreach(AreaButton button in buttonList)
            {
                if(button.SlotX == Mathf.RoundToInt(slot.x) && button.SlotY == Mathf.RoundToInt(slot.y))
                {
                    return button;
                }
            }

            return null;
        }

        /// <summary>
        /// Up increases Y and down decreases Y. Example: slot (3, 1) with LEFT gives (2, 1). Any
        /// other MOVEDIR value returns the current slot unchanged.
        /// </summary>
        public Vector2 GetTargetSlot(AreaButton current, MOVEDIR targetdir)
        {
            int xpos = current.SlotX;
            int ypos = current.SlotY;

            if(targetdir == MOVEDIR.LEFT)
            {
                return new Vector2(xpos - 1, ypos);
            }
            else if(targetdir == MOVEDIR.RIGHT)
            {
                return new Vector2(xpos + 1, ypos);
            }
            else if(targetdir == MOVEDIR.UP)
            {
                return new Vector2(xpos, ypos + 1);
            }
            else if(targetdir == MOVEDIR.DOWN)
            {
                return new Vector2(xpos, ypos - 1);
            }

            return new Vector2(xpos, ypos);
        }

        /// <summary>
        /// Null when the neighbouring slot is off the grid, for example LEFT from x 0 asks for x
        /// -1.
        /// </summary>
        public AreaButton GetTargetButton(AreaButton current, MOVEDIR targetdir)
        {
            Vector2 targetslot = GetTargetSlot(current, targetdir);
            return GetButtonbySlot(targetslot);
        }

        public Vector2 GetParentSize()
        {
            if(solveData != null)
            {
                return solveData.GetParentSize();
            }

            return Vector2.zero;
        }
    }
}
