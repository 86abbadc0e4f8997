/*
 * Links level 26's main logic to its circle group. Initialize stores the logic and initializes the
 * group, ClearLevel passes the group's clear up to MainLogic.ClearEvent, and GetParentSize reports
 * a size built from two guide rects.
 */
using UnityEngine;

namespace LEVEL26
{
    public class SolveData : MonoBehaviour
    {
    #region Private Variables

        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private CircleGroup circleGroup;

        private MainLogic levelData;

        #endregion
        #region Initialization

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (circleGroup != null)
            {
                circleGroup.Initialize(this);
            }
        }

        #endregion
        #region Logic Function

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width comes from one guide rect and height from the other.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        #endregion
    }
}
