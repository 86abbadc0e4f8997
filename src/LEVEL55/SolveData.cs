/*
 * Links MainLogic to the square group: Initialize stores the MainLogic and starts the group.
 * ClearLevel forwards the group's win straight to MainLogic.ClearLevel, whose own flag makes
 * repeated calls have no effect.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL55
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]")]
        [SerializeField] private SquareGroup squareGroup;

        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (squareGroup != null)
            {
                squareGroup.Initialize(this);
            }
        }
        
        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearLevel();
            }
        }
    }
}
