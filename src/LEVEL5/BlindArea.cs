/*
 * A drop zone that keeps the letters currently lying on it, without duplicates. SolveData asks it
 * whether it holds exactly one letter and whether that letter is the expected one. On success it
 * sends that letter to its goal target.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LEVEL5
{
    public class BlindArea : MonoBehaviour
    {
        [SerializeField]
        private string waitLetter;

        [SerializeField]
        private RectTransform goalTarget = null;

        private List<Letter> overlapLetters;

        /// <summary>
        /// The SolveData argument is not kept; this only creates the empty list, which every other
        /// method needs.
        /// </summary>
        public void Initialize(SolveData solve)
        {
            overlapLetters = new List<Letter>();
        }

        public void AddLetter(Letter letter)
        {
            if (overlapLetters.Contains(letter))
            {
                return;
            }

            overlapLetters.Add(letter);
        }

        public void RemoveLetter(Letter letter)
        {
            if (!overlapLetters.Contains(letter))
            {
                return;
            }

            overlapLetters.Remove(letter);
        }

        /// <summary>
        /// Does nothing on an empty area; otherwise it locks the first letter's touch and, if a
        /// goal target is set, tweens the letter there.
        /// </summary>
        public void Success()
        {
            if (overlapLetters.Count < 1)
            {
                return;
            }

            Letter overlap = overlapLetters.First();
            if (overlap != null)
            {
                overlap.DisableTouch();
                if (goalTarget != null)
                {
                    overlap.MoveToGoalTarget(goalTarget.position);
                }
            }
        }

        /// <summary>
        /// Two letters on one area fail the check even if one of them matches waitLetter, because
        /// the count must be exactly one.
        /// </summary>
        public bool IsDone()
        {
            if (overlapLetters.Count != 1)
            {
                return false;
            }

            if (!waitLetter.Equals(overlapLetters.First().LetterString))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null unless exactly one letter is present.
        /// </summary>
        public Letter OverlapLetter()
        {
            if (overlapLetters.Count != 1)
            {
                return null;
            }

            return overlapLetters.First();
        }
    }
}
