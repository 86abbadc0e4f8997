/*
 * Holds the level's NumberGroup and Goal and relays calls between them and MainLogic. Initialize
 * sets up the tiles before the goal. RemoveNumbers fades the unmatched tiles and then asks
 * MainLogic to clear the level.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL56
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private NumberGroup numberGroup;
        [SerializeField] private Goal targetGoal;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (numberGroup != null)
            {
                numberGroup.Initialize(this);
            }

            if (targetGoal != null)
            {
                targetGoal.Initialize(this);
            }
        }

        public void ResetNumberGroup()
        {
            if (numberGroup != null)
            {
                numberGroup.ResetNumbers();
            }
        }

        public void RemoveNumbers()
        {
            if (numberGroup != null)
            {
                numberGroup.RemoveNumbers();
            }

            // Runs even when no NumberGroup is assigned, so the clear still fires.
            ClearLevel();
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
            // Throws if either guide is unassigned; the width comes from one guide and the height
            // from the other.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
