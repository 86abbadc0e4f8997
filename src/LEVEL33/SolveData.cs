/*
 * Links BoxGroup to MainLogic: Initialize passes this object down to the box group, and ClearLevel
 * passes completion up to MainLogic.ClearEvent. Either step is skipped when its reference is
 * missing.
 */
using UnityEngine;

namespace LEVEL33
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField]
        private BoxGroup boxGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (boxGroup != null)
            {
                boxGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
    }
}
