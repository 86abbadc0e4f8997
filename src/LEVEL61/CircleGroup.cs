/*
 * Runs the path-drawing puzzle from mouse input: pressing starts or edits a path, dragging extends
 * it, and releasing checks whether the level is solved. The circles must be visited in the
 * repeating order 1, 2, 3, 1 and so on, and each new circle must be one of the eight grid
 * neighbours of the last one by slot. currentNumber holds the number that the next circle must
 * carry. When the path covers every circle, the level is marked done, every circle shows its
 * cleared state, and SolveData is told. Initialize must run before Update, because Update relies
 * on selectCircles and circleList.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LEVEL61 {
    public class CircleGroup : MonoBehaviour {
        private SolveData solveData;
        private Circle[] circleList;
        private List<Circle> selectCircles;

        /// <summary>
        /// Number required of the next circle; it cycles 1, 2, 3 and back to 1 through
        /// GetNextNumber.
        /// </summary>
        private int currentNumber = 1;
        private bool isTouching = false;
        private bool isDone = false;

        public void Initialize(SolveData solve) {
            solveData = solve;
            circleList = GetComponentsInChildren<Circle>();

            foreach(Circle circle in circleList) {
                circle.Initialize(this);
            }

            selectCircles = new List<Circle>();
        }

        /// <summary>
        /// Press, release and drag are checked in that order, and each branch returns, so only one
        /// of them acts in a frame.
        /// </summary>
        private void Update() {
            if(isDone) {
                return;
            }

            if(Input.GetMouseButtonDown(0)) {
                Circle circle = GetCircleInPoint(Input.mousePosition);
                if(circle != null) {
                    BeginDraw(circle);
                }
                isTouching = true;
                return;
            }

            // A release only checks for completion; an unfinished path stays on screen and can be
            // extended on a later press.
            if(Input.GetMouseButtonUp(0)) {

                if(IsClearLevel()) {
                    ClearLevel();
                }

                isTouching = false;
                return;
            }

            if(isTouching) {
                Circle circle = GetCircleInPoint(Input.mousePosition);
                if(circle != null) {
                    DragDraw(circle);
                }
            }
        }

        /// <summary>
        /// A 2D raycast with a zero direction returns the collider under the point, and only
        /// objects named exactly "Circle" are accepted.
        /// </summary>
        private Circle GetCircleInPoint(Vector3 pos) {
            pos = Camera.main.ScreenToWorldPoint(pos);
            RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
            if(hit.collider && hit.collider.name.Equals("Circle")) {
                Circle circle = hit.collider.GetComponent<Circle>();
                return circle;
            }

            return null;
        }

        /// <summary>
        /// With an empty path, only a circle numbered currentNumber can start it, so the first
        /// circle must be a 1. With a non-empty path, pressing the last circle does nothing,
        /// pressing the first clears the whole path, pressing any other circle in the path cuts the
        /// path back to it, and pressing a circle outside the path is ignored.
        /// </summary>
        public void BeginDraw(Circle circle) {
            if(selectCircles.Count > 0) {
                Circle lastcircle = selectCircles.Last();
                if(lastcircle && lastcircle.Equals(circle))
                    return;

                if(selectCircles.Contains(circle)) {
                    if(circle.Equals(selectCircles.First())) {
                        ResetData();
                    }
                    else {
                        // The cut walks backward from the end. For a path A, B, C, D, pressing B
                        // removes D and then C, and leaves currentNumber at C's number, which is
                        // the number that follows B. B then only loses its outgoing line.
                        int startindex = selectCircles.IndexOf(circle);
                        for(int i = selectCircles.Count - 1; i >= 0; i--) {
                            Circle c = selectCircles[i];
                            if(i == startindex) {
                                c.HideLine();
                                break;
                            }
                            else {
                                c.UnSelectCircle();
                                selectCircles.Remove(c);
                                currentNumber = c.Number;
                            }
                            
                        }
                        BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
                    }
                }
            }
            else {
                if(circle.Number != currentNumber)
                    return;

                circle.SelectCircle();
                selectCircles.Add(circle);

                currentNumber = GetNextNumber();
            }
        }

        /// <summary>
        /// A circle is added only if a path exists, the circle is not already in it, it carries the
        /// expected number and it sits next to the last circle; the last circle's line is then
        /// turned toward it.
        /// </summary>
        public void DragDraw(Circle circle) {
            if(selectCircles.Count < 1) {
                return;
            }

            if(selectCircles.Contains(circle)) {
                return;
            }

            if(circle.Number != currentNumber)
                return;

            if(!IsNearCircle(circle))
                return;

            circle.SelectCircle();
            Circle lastCircle = selectCircles.Last();
            lastCircle.UpdateLine(circle);
            selectCircles.Add(circle);

            currentNumber = GetNextNumber();
        }

        /// <summary>
        /// Restores the starting state: all circles yellow, an empty path, and 1 as the next
        /// number.
        /// </summary>
        private void ResetData() {
            foreach(Circle circle in selectCircles) {
                circle.UnSelectCircle();
            }

            currentNumber = 1;
            selectCircles.Clear();
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        /// <summary>
        /// isDone stops all further input handling in Update.
        /// </summary>
        private void ClearLevel() {
            isDone = true;
            foreach(Circle circle in selectCircles) {
                circle.ClearLevel();
            }

            if(solveData != null) {
                solveData.ClearLevel();
            }
        }

        /// <summary>
        /// For example, 3 wraps to 1 and 2 becomes 3.
        /// </summary>
        private int GetNextNumber() {
            int nextNum = currentNumber + 1;
            if(nextNum > 3)
                nextNum = 1;
            return nextNum;
        }

        /// <summary>
        /// Accepts the eight slots around the last circle and rejects the same slot. For a last
        /// circle at (2, 2) and a circle at (3, 3), lastX equals 3 - 1 and lastY equals 3 - 1, so
        /// the diagonal check returns true.
        /// </summary>
        private bool IsNearCircle(Circle circle) {
            Circle lastCircle = selectCircles.Last();

            if(lastCircle.GetSlotX() == circle.GetSlotX()-1 && lastCircle.GetSlotY() == circle.GetSlotY())
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX()+1 && lastCircle.GetSlotY() == circle.GetSlotY())
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX() && lastCircle.GetSlotY() == circle.GetSlotY()+1)
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX() && lastCircle.GetSlotY() == circle.GetSlotY()-1)
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX()-1 && lastCircle.GetSlotY() == circle.GetSlotY()-1)
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX()-1 && lastCircle.GetSlotY() == circle.GetSlotY()+1)
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX()+1 && lastCircle.GetSlotY() == circle.GetSlotY()-1)
                return true;

            if(lastCircle.GetSlotX() == circle.GetSlotX()+1 && lastCircle.GetSlotY() == circle.GetSlotY()+1)
                return true;

            return false;
        }

        /// <summary>
        /// The path never holds the same circle twice, so equal counts mean that every circle in
        /// the group has been visited.
        /// </summary>
        private bool IsClearLevel() {
            if(selectCircles.Count == circleList.Length)
                return true;
            return false;
        }
    }
}
