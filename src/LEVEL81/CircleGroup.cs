/*
 * Runs the drawing input for the connect-the-dots board. A press picks the starting circle or
 * edits the chain, dragging extends the chain one neighbouring circle at a time, and releasing
 * checks whether every visible circle is linked. Circles must be picked in the repeating order 1,
 * 2, 3, 1, tracked in currentNumber, while selectCircles holds the chain in pick order. On a
 * clear, isDone stops all further input and SolveData is told. Initialize must run before the
 * first Update, since it creates the chain list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LEVEL81
{
    public class CircleGroup : MonoBehaviour
    {
        private SolveData solveData;

        private Circle[] circleList;

        private List<Circle> selectCircles;
        /// <summary>
        /// The number the next picked circle must carry; GetNextNumber cycles it 1 → 2 → 3 → 1.
        /// </summary>
        private int currentNumber = 1;

        private bool isTouching;
        private bool isDone;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            circleList = GetComponentsInChildren<Circle>();

            foreach (Circle circle in circleList)
            {
                circle.Initialize(this);

                // Circles with a Number below 1 stay in circleList but are hidden; IsClearLevel
                // subtracts them from the target count.
                if (circle.Number < 1)
                {
                    circle.HideCircle();
                }
            }

            selectCircles = new List<Circle>();
        }

        private void Update()
        {
            if (isDone)
            {
                return;
            }

            // A press on empty space still sets isTouching, but DragDraw ignores drags until the
            // chain has its first circle.
            if (Input.GetMouseButtonDown(0))
            {
                Circle circle = GetCircleInPoint(Input.mousePosition);

                if (circle != null)
                {
                    BeginDraw(circle);
                }

                isTouching = true;
                return;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // The clear check runs only on release, so a finished chain does not clear until
                // the button or finger is lifted.
                if (IsClearLevel())
                {
                    ClearLevel();
                }

                isTouching = false;
                return;
            }

            if (isTouching)
            {
                Circle circle = GetCircleInPoint(Input.mousePosition);

                if (circle != null)
                {
                    DragDraw(circle);
                }
            }
        }

        private Circle GetCircleInPoint(Vector3 pos)
        {
            pos = Camera.main.ScreenToWorldPoint(pos);

            // A zero-direction ray acts as a point test and returns the collider under that world
            // point. Only a GameObject named exactly "Circle" counts.
            RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);

            if (hit.collider && hit.collider.name.Equals("Circle"))
            {
                Circle circle = hit.collider.GetComponent<Circle>();
                return circle;
            }

            return null;
        }

        public void BeginDraw(Circle circle)
        {
            // Once a chain is started, a press can only edit it. Pressing its last circle does
            // nothing, pressing its first circle clears everything, and pressing a middle one cuts
            // the chain back to it. A circle outside the chain is ignored.
            if (selectCircles.Count > 0)
            {
                Circle lastCircle = selectCircles.Last();
                if (lastCircle && lastCircle.Equals(circle))
                {
                    return;
                }

                if (selectCircles.Contains(circle))
                {
                    if (circle.Equals(selectCircles.First()))
                    {
                        ResetData();
                        return;
                    }

                    int index = selectCircles.IndexOf(circle);

                    // Walks back from the end, unselecting and removing each later circle and
                    // rewinding currentNumber to each removed circle's Number. The last value kept
                    // belongs to the circle just after the pressed one, which is the number that
                    // must come next. Example: with the chain 1,2,3,1, pressing the 2 at index 1
                    // removes the final 1 (currentNumber 1), then the 3 (currentNumber 3). Index 1
                    // is then reached, its outgoing line is hidden, and the next pick must be a 3.
                    for (int i = selectCircles.Count - 1; i >= 0; i--)
                    {
                        Circle cir = selectCircles[i];
                        if (i == index)
                        {
                            cir.HideLine();
                            break;
                        }

                        cir.UnSelectCircle();
                        selectCircles.Remove(cir);
                        currentNumber = cir.Number;
                    }

                    BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
                }
            }
            else
            {
                // A fresh chain can only start on a circle that matches currentNumber, which is 1
                // after Initialize or ResetData.
                if (circle.Number != currentNumber)
                {
                    return;
                }

                circle.SelectCircle();
                selectCircles.Add(circle);

                currentNumber = GetNextNumber();
            }
        }

        public void DragDraw(Circle circle)
        {
            // A drag can only extend the chain. It needs a started chain, a circle not yet in it,
            // the expected number, and a slot touching the last circle.
            if (selectCircles.Count < 1)
            {
                return;
            }

            if (selectCircles.Contains(circle))
            {
                return;
            }

            if (circle.Number != currentNumber)
            {
                return;
            }

            if (!IsNearCircle(circle))
            {
                return;
            }

            circle.SelectCircle();

            // The line belongs to the previous circle and is aimed at the new one, so every circle
            // except the last shows the segment leaving it.
            Circle prevCircle = selectCircles.Last();
            prevCircle.UpdateLine(circle);

            selectCircles.Add(circle);

            currentNumber = GetNextNumber();
        }

        private void ResetData()
        {
            foreach (Circle circle in selectCircles)
            {
                circle.UnSelectCircle();
            }

            currentNumber = 1;
            selectCircles.Clear();

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        private void ClearLevel()
        {
            // This is set first so that Update returns early from now on and no input can change
            // the finished chain.
            isDone = true;
            foreach (Circle circle in selectCircles)
            {
                circle.ClearLevel();
            }

            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        private int GetNextNumber()
        {
            int number = currentNumber + 1;
            if (number > 3)
            {
                number = 1;
            }

            return number;
        }

        /// <summary>
        /// True when the slots differ by at most one on each axis but are not the same slot, so all
        /// eight surrounding cells count, diagonals included. Example: a previous circle at (2,3)
        /// accepts (3,4) but not (4,3).
        /// </summary>
        private bool IsNearCircle(Circle circle)
        {
            Circle prevCircle = selectCircles.Last();

            if (prevCircle.GetSlotX() == circle.GetSlotX() - 1 && prevCircle.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() + 1 && prevCircle.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() && prevCircle.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() && prevCircle.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() - 1 && prevCircle.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() - 1 && prevCircle.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() + 1 && prevCircle.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }
            else if (prevCircle.GetSlotX() == circle.GetSlotX() + 1 && prevCircle.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: nine circles with one numbered 0 need eight in the chain. Circles are added
        /// only once, so an equal count means every visible circle is linked.
        /// </summary>
        private bool IsClearLevel()
        {
            int hiddenCount = 0;

            foreach (Circle circle in circleList)
            {
                if (circle.Number < 1)
                {
                    hiddenCount++;
                }
            }

            int circleCount = circleList.Length - hiddenCount;

            if (selectCircles.Count == circleCount)
            {
                return true;
            }

            return false;
        }
    }
}
