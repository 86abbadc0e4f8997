/*
 * Holds the two bars. It initializes them and applies every accepted drag to both, so they shrink
 * together. On each release it checks whether both are done before telling MainLogic.
 * IsAllSelected is the gate the bars consult before playing a click or accepting a drag.
 */
using UnityEngine;

namespace LEVEL6
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField]
        private Bar leftBar;
        [SerializeField]
        private Bar rightBar;
        
        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            if (leftBar != null)
            {
                leftBar.Initialize(this);
            }
            
            if (rightBar != null)
            {
                rightBar.Initialize(this);
            }
        }
        
        public void CheckClearLevel()
        {
            if (IsClearLevel())
            {
                ClearLevel();
            }
        }
        
        private void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearLevel();
            }
        }
        
        public void UpdateBars(Vector2 offset)
        {
            if (leftBar != null)
            {
                leftBar.UpdateSize(offset);
            }
            
            if (rightBar != null)
            {
                rightBar.UpdateSize(offset);
            }
        }
        
        private bool IsClearLevel()
        {
            // A missing bar makes the level impossible to clear rather than clearing it
            // automatically.
            if (leftBar == null || leftBar.IsDone == false)
            {
                return false;
            }
            
            if (rightBar == null || rightBar.IsDone == false)
            {
                return false;
            }
            
            return true;
        }
        
        public bool IsAllSelected()
        {
            // Without touch support, as in mouse play, one pointer cannot hold both bars, so the
            // check counts as passed.
            if (Input.touchSupported == false) return true;
            
            if (leftBar == null || leftBar.IsSelected == false)
            {
                return false;
            }
            
            if (rightBar == null || rightBar.IsSelected == false)
            {
                return false;
            }
            
            return true;
        }
    }
}
