/*
 * Links MainLogic to the BoxGroup: Initialize passes itself down to the group, and the group's
 * clear report is forwarded up to MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL42
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField] private BoxGroup boxGroup;

        private MainLogic levelData;
      
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(boxGroup != null)
            {
                boxGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }
    }
}
