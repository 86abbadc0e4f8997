/*
 * Links MainLogic to the circle group: Initialize stores the MainLogic and starts the group, and
 * ClearLevel passes the group's finished win sequence up to MainLogic.ClearEvent. Without a group
 * reference, nothing in the level gets initialized.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL54
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]")]
        [SerializeField] private CircleGroup circleGroup;

        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (circleGroup != null)
            {
                circleGroup.Initialize(this);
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
