/*
 * Checks whether numbers dropped onto a goal form a target pair taken from the selected level. A
 * Number calls AddNumber when dropped here. AddNumber records the number and asks
 * UpdateSnapToPoint whether both the left and right target values are present. On a match, each
 * matching number is animated to its anchor and marked matched, and SolveData fades the rest and
 * clears the level. A failed check with two or more numbers sends every number back and empties
 * the list. Initialize must run before AddNumber, because it creates the list.
 */
using UnityEngine;
using System.Collections.Generic;
using BraviDex;

namespace LEVEL56
{
    public class Goal : MonoBehaviour
    {
        [SerializeField] private RectTransform leftPoint;
        [SerializeField] private RectTransform rightPoint;
        private SolveData solveData;
        private List<Number> targetNumbers;
        /// <summary>
        /// Defaults kept when SelectedLevel is not positive; otherwise Initialize replaces both.
        /// </summary>
        private int leftNumber = 5;
        private int rightNumber = 3;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            targetNumbers = new List<Number>();

            if (LevelController.Instance.SelectedLevel > 0)
            {
                // The division is integer division done before the conversion to double, so
                // Truncate leaves the value unchanged. Example: level 56 gives 5 tens, so
                // leftNumber is 5.
                double tens = LevelController.Instance.SelectedLevel / 10;
                leftNumber = (int)System.Math.Truncate(tens);
                // Ones digit: for level 56, this gives 56 - 5 * 10 = 6.
                rightNumber = LevelController.Instance.SelectedLevel - (leftNumber * 10);
            }
        }

        public void AddNumber(Number number)
        {
            // A number dropped here again is not added twice, so the count reflects distinct
            // numbers.
            if (!targetNumbers.Contains(number))
            {
                targetNumbers.Add(number);
            }

            bool isSuccess = UpdateSnapToPoint();

            // A single unmatched number stays and waits for a second drop. With two or more and no
            // pair, every number returns to its start and the goal forgets them.
            if (!isSuccess)
            {
                //Failed
                if (targetNumbers.Count >= 2)
                {
                    if (solveData != null)
                    {
                        solveData.ResetNumberGroup();
                    }
                    targetNumbers.Clear();
                }
            }
        }

        public void RemoveNumber(Number number)
        {
            if (targetNumbers.Contains(number))
            {
                targetNumbers.Remove(number);
            }
        }

        public bool UpdateSnapToPoint()
        {
            bool leftSnapped = false;
            bool rightSnapped = false;

            // If both targets are equal, for example level 55, one number with that value sets
            // both flags by itself.
            foreach (Number item in targetNumbers)
            {
                if(item.NumberCount == leftNumber)
                {
                    leftSnapped = true;
                }

                if (item.NumberCount == rightNumber)
                {
                    rightSnapped = true;
                }
            }

            if (leftSnapped && rightSnapped)
            {
                SuccessFoundNumbers();
                return true;
            }

            return false;
        }

        private void SuccessFoundNumbers()
        {
            foreach (Number item in targetNumbers)
            {
                // If both targets are equal, the else-if sends every such number to the left
                // point.
                if(item.NumberCount == leftNumber)
                {
                    item.UpdateSuccess(leftPoint.position);
                    item.IsMatched = true;
                }
                else if(item.NumberCount == rightNumber)
                {
                    item.UpdateSuccess(rightPoint.position);
                    item.IsMatched = true;
                }
            }

            if (solveData != null)
            {
                // Fades the numbers not marked matched and starts the level clear.
                solveData.RemoveNumbers();
            }
        }
    }
}
