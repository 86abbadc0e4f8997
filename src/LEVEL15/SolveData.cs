/*
 * Connects MainLogic to GridGroup. Initialize stores the logic and initializes the group.
 * ClearLevel, called by GridGroup after the root's success fade, forwards to MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL15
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
        private GridGroup gridGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (gridGroup != null)
            {
                gridGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize()
        {
            // Width and height come from separate guides, and both must be assigned or this
            // throws.
            return new Vector2(
                guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
