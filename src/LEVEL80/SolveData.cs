/*
 * Links level 80's tile grid to MainLogic. Initialize gives TileGroup this object, ClearEvent
 * forwards the grid's completion, and GetParentSize reports width and height from two guide rects.
 */
using UnityEngine;

namespace LEVEL80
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

            if(tileGroup != null)
            {
                tileGroup.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Neither guide rect is null-checked, so both must be assigned before this is called.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
