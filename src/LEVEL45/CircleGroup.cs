/*
 * Checks a path the player taps through the circles. The numbers must run 1, 2, 3, 1, 2, 3 and so
 * on, and each step must move to an unused circle one slot up, down, left or right of the last. A
 * valid tap selects the circle; any invalid tap unselects the whole path and starts again at 1.
 * When the path covers every circle, each selected circle plays its clear fade and SolveData is
 * told.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using BraviDex;

namespace LEVEL45
{
    public class CircleGroup : MonoBehaviour
    {
        private SolveData solveData;

        private Circle[] circleList;
        private List<Circle> selectCircles;

        /// <summary>
        /// This is the number the next tap must show; it starts at 1 and returns to 1 on every
        /// reset.
        /// </summary>
        private int currentNumber = 1;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            circleList = this.GetComponentsInChildren<Circle>();

            foreach(Circle circle in circleList)
            {
                circle.Initialize(this);
            }

            selectCircles = new List<Circle>();
        }

        public void SelectCircle(Circle circle)
        {
            if(circle.Number == currentNumber &&
                circle.IsUsed == false &&
                IsNearCircle(circle))
            {
                circle.SelectCircle();
                selectCircles.Add(circle);

                if(IsClearLevel())
                {
                    ClearLevel();
                }
                else
                {
                    currentNumber = GetNextNumber();
                }
            }
            else
            {
                ResetData();
            }
        }

        private void ResetData()
        {
            foreach(Circle circle in selectCircles)
            {
                circle.UnSelectCircle();
            }

            currentNumber = 1;
            selectCircles.Clear();

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        private void ClearLevel()
        {
            foreach(Circle circle in selectCircles)
            {
                circle.ClearLevel();
            }

            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        /// <summary>
        /// Wraps after 3: 1 → 2 → 3 → 1.
        /// </summary>
        private int GetNextNumber()
        {
            int number = currentNumber + 1;

            if(number > 3)
            {
                number = 1;
            }

            return number;
        }

        /// <summary>
        /// The first pick may be anywhere. After that, the slots must differ by exactly one in x or
        /// in y, not both: from (2, 3), the circle at (3, 3) or (2, 4) passes, while (3, 4) fails.
        /// </summary>
        private bool IsNearCircle(Circle circle)
        {
            if(selectCircles.Count < 1)
            {
                return true;
            }

            Circle last = selectCircles.Last();

            if(last.GetSlotX() == circle.GetSlotX() - 1 &&
                last.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }

            if(last.GetSlotX() == circle.GetSlotX() + 1 &&
                last.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }

            if(last.GetSlotX() == circle.GetSlotX() &&
                last.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }

            if(last.GetSlotX() == circle.GetSlotX() &&
                last.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }

            return false;
        }

        private bool IsClearLevel()
        {
            // A circle cannot be selected twice, so the count reaches the number of circles only
            // when every circle is on the path.
            if(selectCircles.Count == circleList.Length)
            {
                return true;
            }

            return false;
        }
    }
}
