/*
 * Lets the player drag a path through the child circles, whose numbers must follow the cycle 1, 2,
 * 3, 1 and so on, with each step moving to one of the eight slots around the previous circle. When
 * the mouse is released with every circle in the path, the level is cleared. Update turns mouse
 * press, drag and release into BeginDraw, DragDraw and a clear check. These share selectCircles
 * (the path in order) and currentNumber (the number the next circle must carry). Initialize must
 * run before the first Update, since it fills circleList and creates selectCircles, and the clear
 * is passed up through SolveData.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL26
{
    public class CircleGroup : MonoBehaviour
    {
    #region Private Variables

        /// <summary>
        /// Owner passed in by Initialize; used only to report the clear, and may be null.
        /// </summary>
        private SolveData solveData;
        /// <summary>
        /// Every Circle below this object, gathered once; its length is the path length needed to
        /// clear.
        /// </summary>
        private Circle[] circleList;
        /// <summary>
        /// The path drawn so far, in order; the first entry is the circle where the path started.
        /// </summary>
        private List<Circle> selectCircles;
        private bool isTouching;
        /// <summary>
        /// Set once the level is cleared; Update then ignores all input.
        /// </summary>
        private bool isDone;
        /// <summary>
        /// Number the next added circle must carry; it starts at 1 and cycles through 1, 2, 3 via
        /// GetNextNumber.
        /// </summary>
        private int currentNumber = 1;

        #endregion
        #region Initialization

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            circleList = GetComponentsInChildren<Circle>();
            foreach (Circle circle in circleList)
            {
                circle.Initialize(this);
            }
            selectCircles = new List<Circle>();

        }

        #endregion
        #region Monobehaviour Functions

        private void Update()
        {
            if (isDone)
            {
                return;
            }

            // Click Event
            if (Input.GetMouseButtonDown(0))
            {
                // A press on a circle starts or edits the path. A press elsewhere still sets
                // isTouching, so a later drag onto a circle reaches DragDraw, which ignores it
                // while the path is empty.
                Circle currentCircle = GetCircleInPoint(Input.mousePosition);
                if (currentCircle != null)
                {
                    BeginDraw(currentCircle);
                }
                isTouching = true;
                return;
            }

            // Click Up Event
            if (Input.GetMouseButtonUp(0))
            {
                // The clear check runs only on release, so a full path finished mid-drag clears
                // when the button goes up.
                if (IsClearLevel())
                {
                    ClearLevel();
                }
                isTouching = false;
                return;
            }

            // Touch Event
            if (isTouching)
            {
                // Polled every frame while the button is held, so the same circle is hit many
                // times; DragDraw skips circles already in the path.
                Circle currentCircle = GetCircleInPoint(Input.mousePosition);
                if (currentCircle != null)
                {
                    DragDraw(currentCircle);
                }
            }
        }

        #endregion
        #region Logic Function

        private Circle GetCircleInPoint(Vector3 pos)
        {
            // Converts screen pixels to world space and casts a zero-length 2D ray, which finds
            // the collider under the point; only objects named exactly "Circle" count.
            pos = Camera.main.ScreenToWorldPoint(pos);
            RaycastHit2D hitInfo = Physics2D.Raycast(pos, Vector2.zero);
            if (hitInfo.collider && hitInfo.collider.name.Equals("Circle"))
            {
                Circle circle = hitInfo.collider.GetComponent<Circle>();
                return circle;
            }
            return null;
        }

        public void BeginDraw(Circle circle)
        {
            // With a path already started, a press never adds a circle: it either does nothing or
            // cuts the path back.
            if (selectCircles.Count > 0)
            {
                // Already Select
                Circle last = selectCircles.Last();
                if (last && last.Equals(circle))
                {
                    return;
                }

                // Re Draw
                if (selectCircles.Contains(circle))
                {
                    // Pressing the first circle throws away the whole path and restarts the count
                    // at 1.
                    if (circle.Equals(selectCircles.First()))
                    {
                        ResetData();
                        return;
                    }

                    // Walks from the end back to the pressed circle, unselecting and removing each
                    // later one. currentNumber ends as the number of the circle right after the
                    // pressed one, which is the number the path needs next. Example: for a path
                    // numbered 1, 2, 3, 1 with its second circle pressed, the last two circles are
                    // removed, currentNumber becomes 3, and the second circle's outgoing line is
                    // hidden.
                    int selectIndex = selectCircles.IndexOf(circle);
                    for (int i = selectCircles.Count - 1; i >= 0; i--)
                    {
                        Circle selectCircle = selectCircles[i];
                        if (i == selectIndex)
                        {
                            selectCircle.HideLine();
                            break;
                        }
                        else
                        {
                            selectCircle.UnSelectCircle();
                            selectCircles.Remove(selectCircle);
                            currentNumber = selectCircle.Number;
                        }
                    }
                    BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
                }
                return;
            }

            // An empty path always has currentNumber 1, because Initialize and ResetData set it
            // and cutting back never removes the first circle, so a path must start on a circle
            // numbered 1.
            if (circle.Number != currentNumber)
            {
                return;
            }

            circle.SelectCircle();
            selectCircles.Add(circle);
            currentNumber = GetNextNumber();
        }

        public void DragDraw(Circle circle)
        {
            // Drag only extends an existing path. A circle is added only if it is new, carries
            // currentNumber and touches the last circle.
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
            // The line is drawn from the current last circle to the new one before the new one is
            // appended.
            Circle last = selectCircles.Last();
            last.UpdateLine(circle);
            selectCircles.Add(circle);
            currentNumber = GetNextNumber();
        }

        /// <summary>
        /// Unselects every circle in the path, empties it and restarts the count at 1.
        /// </summary>
        private void ResetData()
        {
            foreach (Circle select in selectCircles)
            {
                select.UnSelectCircle();
            }

            currentNumber = 1;
            selectCircles.Clear();
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        private void ClearLevel()
        {
            // Set first so no further input reaches the path after the clear.
            isDone = true;
            foreach (Circle select in selectCircles)
            {
                select.ClearLevel();
            }

            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        /// <summary>
        /// Advances through 1, 2, 3 and wraps, so 3 is followed by 1.
        /// </summary>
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
        /// True when the circle's slot differs from the last path circle's slot by one
        /// horizontally, vertically or diagonally, covering all eight neighbours.
        /// </summary>
        private bool IsNearCircle(Circle circle)
        {
            Circle last = selectCircles.Last();
            if (last.GetSlotX() == circle.GetSlotX() - 1 && last.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() + 1 && last.GetSlotY() == circle.GetSlotY())
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() && last.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() && last.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() - 1 && last.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() - 1 && last.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() + 1 && last.GetSlotY() == circle.GetSlotY() - 1)
            {
                return true;
            }

            if (last.GetSlotX() == circle.GetSlotX() + 1 && last.GetSlotY() == circle.GetSlotY() + 1)
            {
                return true;
            }
            return false;
        }

        private bool IsClearLevel()
        {
            // DragDraw adds a circle only if it is not already in the path, so equal counts mean
            // every circle is in it.
            if (selectCircles.Count == circleList.Length)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
