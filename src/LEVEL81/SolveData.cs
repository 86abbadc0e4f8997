/*
 * Connects the level's logic to its circle board. During Initialize it passes itself into
 * CircleGroup. When the board is solved, it hides orderGroup and forwards the clear to MainLogic,
 * while GetParentSize reads the play area's size from two guide rectangles.
 */
using UnityEngine;

namespace LEVEL81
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
        private CircleGroup circleGroup;
        [SerializeField]
        private GameObject orderGroup;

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
            if (orderGroup != null)
            {
                orderGroup.SetActive(false);
            }

            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width comes from one guide and height from the other; both guides must be assigned,
            // since they are read without a null check.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
