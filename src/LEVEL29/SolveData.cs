/*
 * Coordinates the level's letters and goal group. Initialize collects child Letters and
 * initializes the goal group before the letters. Each placed letter calls CheckClear, which waits
 * until every letter is used. It then either enables goal selection when both goals hold ON or
 * OFF, or resets everything. ClearLevel forwards to MainLogic.
 */
using UnityEngine;

namespace LEVEL29
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private GoalGroup goalGroup;

        private MainLogic levelData;

        private Letter[] letterList;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            // By default, GetComponentsInChildren skips inactive children, so only letters active
            // at this point take part.
            letterList = GetComponentsInChildren<Letter>();

            if (goalGroup != null)
                goalGroup.Initialize(this);

            // Init letter
            foreach (var letter in letterList)
                letter.Initialize(this);
        }

        public void CheckClear()
        {
            if (!IsAllLetterUsed())
                return;

            if (goalGroup != null)
            {
                // For example, goals reading "ON" and "OFF" set IsReadyForClear, while a goal
                // reading "NN" is NONE and triggers a reset.
                if (goalGroup.IsSuccess())
                    goalGroup.IsReadyForClear = true;
                else
                    ResetLevel();
            }
        }

        /// <summary>
        /// Every letter returns to its saved position and becomes active again.
        /// </summary>
        public void ResetLevel()
        {
            if (goalGroup != null)
                goalGroup.ResetData();

            foreach (var letter in letterList)
                letter.ResetData();
        }

        public void ClearLevel()
        {
            if (levelData != null)
                levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        /// <summary>
        /// Returns true when the list is empty.
        /// </summary>
        private bool IsAllLetterUsed()
        {
            foreach (var letter in letterList)
            {
                if (!letter.IsUsed)
                    return false;
            }

            return true;
        }
    }
}
