/*
 * Links MainLogic to the CircleGroup of level 45: Initialize hands the group this object, and the
 * group's clear report hides the orderGroup object before being passed on to MainLogic.
 */
using UnityEngine;

namespace LEVEL45
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private CircleGroup circleGroup;
        [SerializeField] private GameObject orderGroup;

        private MainLogic levelData;
      
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(circleGroup != null)
            {
                circleGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if(orderGroup != null)
            {
                orderGroup.SetActive(false);
            }

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Takes the width from one guide and the height from the other; both guides must be
            // assigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
