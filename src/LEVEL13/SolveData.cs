/*
 * Connects the Blind to MainLogic. Initialize passes this object to the blind, which uses
 * GetParentSize for its limits and target width, and ClearLevel relays its success to MainLogic's
 * ClearEvent.
 */
using UnityEngine;

namespace LEVEL13
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private Blind blind;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (blind != null) blind.Initialize(this);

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
