/*
 * Connects BoxGroup to MainLogic. Initialize passes this object to the group, ClearLevel relays
 * the solved puzzle to MainLogic's ClearEvent, and GetParentSize reads the play area size from two
 * guide rects.
 */
using UnityEngine;

namespace LEVEL12
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private BoxGroup boxGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (boxGroup != null) boxGroup.Initialize(this);

        }

        public void ClearLevel()
        {
            if (levelData != null) levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            // Both guides must be assigned, because no null check is made.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
