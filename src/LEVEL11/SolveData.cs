/*
 * Links the tile group to MainLogic. Initialize passes this object down to the group, ClearEvent
 * relays a solved puzzle up, and GetParentSize reports the play area size from two guide rects.
 */
using UnityEngine;

namespace LEVEL11
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private TileGroup tileGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (tileGroup != null) tileGroup.Initialize(this);
        }

        public void ClearEvent()
        {
            if (levelData != null) levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            // Both guides must be assigned, because their rects are read without a check.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
