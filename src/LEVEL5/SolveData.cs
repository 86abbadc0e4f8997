/*
 * Coordinates the letter puzzle. It initializes the two blinds, the two drop areas and every
 * letter, and each letter release calls CheckDone, which acts only when both areas hold their
 * expected letter. The two correct letters then move to their goals and the rest fade out. When
 * the second goal tween completes both blinds slide in, and the left blind's completion calls
 * ClearLevel, which hands off to MainLogic.
 */
using UnityEngine;

namespace LEVEL5
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;

        [SerializeField]
        private RectTransform guideHeight = null;

        [Header("[Game Data]")]
        [SerializeField]
        private Blind leftBlind = null;

        [SerializeField]
        private Blind rightBlind = null;

        [SerializeField]
        private BlindArea leftArea = null;

        [SerializeField]
        private BlindArea rightArea = null;

        [SerializeField]
        private Letter[] letterList = null;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if (leftBlind != null)
            {
                // Blinds read GetParentSize here, so the size guides must already be assigned.
                leftBlind.Initialize(this, true);
            }

            if (rightBlind != null)
            {
                rightBlind.Initialize(this, false);
            }

            if (leftArea != null)
            {
                leftArea.Initialize(this);
            }

            if (rightArea != null)
            {
                rightArea.Initialize(this);
            }

            foreach (Letter letter in letterList)
            {
                letter.Initialize(this);
            }
        }

        /// <summary>
        /// Removing is a no-op for an area that does not hold the letter, so it can be called on
        /// both areas without checking first.
        /// </summary>
        public void RemoveLetterFromArea(Letter letter)
        {
            if (leftArea != null)
            {
                leftArea.RemoveLetter(letter);
            }

            if (rightArea != null)
            {
                rightArea.RemoveLetter(letter);
            }
        }

        public void CheckDone()
        {
            if (IsCheckDone())
            {
                // Each letter is compared with the single letter of each area; a letter found in
                // neither area is faded out and locked.
                foreach (Letter letter in letterList)
                {
                    if (leftArea && leftArea.OverlapLetter().Equals(letter))
                    {
                        leftArea.Success();
                    }
                    else if (rightArea && rightArea.OverlapLetter().Equals(letter))
                    {
                        rightArea.Success();
                    }
                    else
                    {
                        letter.HideLetter();
                    }
                }
            }
        }

        private bool IsCheckDone()
        {
            if (leftArea == null || !leftArea.IsDone())
            {
                return false;
            }

            if (rightArea == null || !rightArea.IsDone())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each goal letter calls this as its tween ends. The first call returns because the other
        /// letter is still moving, and only the second call starts the blinds.
        /// </summary>
        public void MoveLetterToGoalDone()
        {
            if (leftArea == null || rightArea == null)
            {
                return;
            }

            if (!leftArea.OverlapLetter().IsDone)
            {
                return;
            }

            if (!rightArea.OverlapLetter().IsDone)
            {
                return;
            }

            if (leftBlind != null)
            {
                leftBlind.ShowBlind();
            }

            if (rightBlind != null)
            {
                rightBlind.ShowBlind();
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
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
