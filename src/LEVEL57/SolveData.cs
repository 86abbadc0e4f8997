/*
 * Collects the block pieces under this object and the serialized grid. It initializes the grid
 * before the pieces, and passes a clear to MainLogic once every grid cell is occupied.
 */
using UnityEngine;

namespace LEVEL57
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private GridGroup gridGroup;
        private MainLogic levelData;
        private BlockGroup[] blockGroups;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            // Only pieces among this object's children are found and initialized.
            blockGroups = GetComponentsInChildren<BlockGroup>();

            if (gridGroup != null)
            {
                gridGroup.Initialize(this);
            }

            foreach (BlockGroup item in blockGroups)
            {
                item.Initialize(this);
            }
        }

        public void CheckClear()
        {
            // With no grid assigned, the level can never clear.
            if (gridGroup != null && gridGroup.IsAllGridUsed())
            {
                ClearLevel();
            }
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearLevel();
            }
        }

        public Vector2 GetParentSize()
        {
            // Throws if either guide is unassigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
