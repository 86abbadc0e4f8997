/*
 * Coordinates two boxes and two blinds. Each press and release on a box calls UpdateBlindState,
 * which closes the blinds while both boxes are held and opens them otherwise. Drags are applied to
 * both boxes together unless both are held. The level clears at the first press or release after
 * both blinds have closed; both boxes then fade out and MainLogic is told.
 */
using UnityEngine;

namespace LEVEL60
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private Box leftBox;
        [SerializeField]
        private Box rightBox;
        
        [SerializeField]
        private Blind leftBlind;
        [SerializeField]
        private Blind rightBlind;
        
        MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            if (leftBox != null)
            {
                leftBox.Initialize(this, true);
            }

            if (rightBox != null)
            {
                rightBox.Initialize(this, false);
            }
            
            if (leftBlind != null)
            {
                leftBlind.Initialize(this, true);
            }

            if (rightBlind != null)
            {
                rightBlind.Initialize(this, false);
            }
        }
        
        public void UpdateBlindState()
        {
            // Completion is checked only here, so the clear waits for the next press or release
            // after the blinds finish.
            if (IsAllBlindDone())
            {
                ClearEvent();
                return;
            }
            
            var isall = IsAllBoxSelected();
            
            // A mouse gives only one pointer, so holding the left box alone stands in for holding
            // both.
            if (Input.touchSupported == false)
            {
                if (leftBox && leftBox.IsSelected)
                {
                    isall = true;
                }
            }
            
            if (leftBlind != null)
            {
                // Both blinds always move in the same direction.
                leftBlind.IsGrow = isall;
            }
            
            if (rightBlind != null)
            {
                rightBlind.IsGrow = isall;
            }
        }
        
        public void UpdateBoxDrag(Vector2 offset)
        {
            // The boxes are frozen while both are held, so the player cannot move them while the
            // blinds close.
            if (IsAllBoxSelected()) return;
            
            if (leftBox != null)
            {
                leftBox.UpdatePos(offset);
            }
            
            if (rightBox != null)
            {
                rightBox.UpdatePos(offset);
            }
        }
        
        public bool IsAllBoxSelected()
        {
            if (leftBox == null || leftBox.IsSelected == false)
            {
                return false;
            }
            
            if (rightBox == null || rightBox.IsSelected == false)
            {
                return false;
            }
            
            return true;
        }
        
        public bool IsAllBlindDone()
        {
            if (leftBlind == null || leftBlind.IsDone == false)
            {
                return false;
            }
            
            if (rightBlind == null || rightBlind.IsDone == false)
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Can run again on a later press or release; MainLogic ignores the repeat.
        /// </summary>
        public void ClearEvent()
        {
            if (leftBox != null)
            {
                leftBox.Success();
            }
            
            if (rightBox != null)
            {
                rightBox.Success();
            }
            
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        
        public Vector2 GetParentSize()
        {
            // Neither guide is checked for null, so both must be assigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
