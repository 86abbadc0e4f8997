/*
 * Reads the mouse each frame to draw a path through the circles. Pressing on a circle starts or
 * edits the path, moving with the button held extends it, and releasing clears the level if every
 * circle is on the path. Circles must follow the repeating number order 1, 2, 3, 1 and so on. Each
 * new circle must be next to the last one in one of the eight grid directions. currentNumber holds
 * the number the next circle must carry, and selectCircles holds the path in order. After the
 * clear, input stops.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using BraviDex;
namespace LEVEL19 {
    public class CircleGroup : MonoBehaviour {
        private SolveData solveData;
        //--------------------------
        private Circle[] circleList;
        /// <summary>
        /// Starts at 1, so only a circle numbered 1 can begin a path.
        /// </summary>
        private int currentNumber = 1;
        private List<Circle> selectCircles;
        //-------------------
        private bool isTouching;
        private bool isDone;
        //------------------------------
        public void Initialize(SolveData solve) {
            solveData = solve;
            circleList = GetComponentsInChildren<Circle>();
            foreach (var c in circleList) {
                c.Initialize(this);
            }
            selectCircles = new List<Circle>();
        }
        private void Update() {
            if (isDone) return;
            // Press and release each return early, so a single frame never both starts and extends
            // the path.
            if (Input.GetMouseButtonDown(0)) {
                var currentCircle = GetCircleInPoint(Input.mousePosition);
                if (currentCircle != null) {
                    BeginDraw(currentCircle);
                }
                isTouching = true;
                return;
            }
            if (Input.GetMouseButtonUp(0)) {
                // Checked only on release, so a complete path still needs the button to be lifted.
                if (IsClearLevel()) {
                    ClearLevel();
                }
                isTouching = false;
                return;
            }
            if (isTouching) {
                var currentCircle = GetCircleInPoint(Input.mousePosition);
                if (currentCircle != null) {
                    DragDraw(currentCircle);
                }
            }
        }
        private Circle GetCircleInPoint(Vector3 pos) {
            pos = Camera.main.ScreenToWorldPoint(pos);
            var hit = Physics2D.Raycast(pos, Vector2.zero);
            // Only the single hit from Raycast is checked, and its collider must be named
            // "Circle".
            if (hit.collider && hit.collider.name.Equals("Circle")) {
                var circle = hit.collider.GetComponent<Circle>();
                return circle;
            }
            return null;
        }
        public void BeginDraw(Circle circle) {
            // With a path present, pressing the last circle does nothing and pressing the first
            // resets everything. Pressing another circle already on the path cuts off every circle
            // after it, and pressing a circle not on the path does nothing.
            if (selectCircles.Count > 0) {
                var last = selectCircles.Last();
                if (last && last.Equals(circle)) {
                    return;
                }
                if (selectCircles.Contains(circle)) {
                    if (circle.Equals(selectCircles.First())) {
                        ResetData();
                        return;
                    }
                    var selectIndex = selectCircles.IndexOf(circle);
                    // Walks back from the end and removes circles until it reaches the pressed
                    // one. For example, on the path 1-2-3-1, pressing the second circle removes
                    // the last two. currentNumber ends at 3, the number of the last circle
                    // removed, which is the number needed after the 2. The pressed circle's line
                    // is hidden because it pointed at a circle that was removed.
                    for (int i = selectCircles.Count - 1; i >= 0; i--) {
                        var target = selectCircles[i];
                        if (i == selectIndex) {
                            target.HideLine();
                            break;
                        }
                        target.UnSelectCircle();
                        selectCircles.Remove(target);
                        currentNumber = target.Number;
                    }
                    AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
                }
            } else {
                // An empty path can only begin with the circle carrying currentNumber.
                if (circle.Number != currentNumber) return;
                circle.SelectCircle();
                selectCircles.Add(circle);
                currentNumber = GetNextNumber();
            }
        }
        public void DragDraw(Circle circle) {
            // Dragging only extends an existing path; it never starts one.
            if (selectCircles.Count < 1) {
                return;
            }
            // A circle already on the path cannot be added again, so the path never holds
            // duplicates.
            if (selectCircles.Contains(circle)) {
                return;
            }
            if (circle.Number != currentNumber) return;
            if (!IsNearCircle(circle)) return;
            circle.SelectCircle();
            // The last circle must be read before the Add, or the line would point at the new
            // circle itself.
            var last = selectCircles.Last();
            last.UpdateLine(circle);
            selectCircles.Add(circle);
            currentNumber = GetNextNumber();
        }
        private void ResetData () {
            foreach (var circle in selectCircles) {
                circle.UnSelectCircle();
            }
            currentNumber = 1;
            selectCircles.Clear();
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        private void ClearLevel () {
            isDone = true;
            foreach (var circle in selectCircles) {
                circle.ClearLevel();
            }
            if (solveData != null) {
                solveData.ClearLevel();
            }
        }
        private int GetNextNumber () {
            var nextNum = currentNumber + 1;
            // Numbers cycle from 1 to 3, and 3 is followed by 1.
            if (nextNum > 3) {
                nextNum = 1;
            }
            return nextNum;
        }
        private bool IsNearCircle (Circle circle) {
            var last = selectCircles.Last();
            // These eight checks accept a slot that differs by at most one on each axis, but not
            // the same slot. For example, a last circle at (2,2) accepts any slot from (1,1) to
            // (3,3) except (2,2).
            if (last.GetSlotX() == (circle.GetSlotX() - 1) && last.GetSlotY() == circle.GetSlotY()) {
                return true;
            }
            if (last.GetSlotX() == (circle.GetSlotX() + 1) && last.GetSlotY() == circle.GetSlotY()) {
                return true;
            }
            if (last.GetSlotX() == circle.GetSlotX() && last.GetSlotY() == (circle.GetSlotY() + 1)) {
                return true;
            }
            if (last.GetSlotX() == circle.GetSlotX() && last.GetSlotY() == (circle.GetSlotY() - 1)) {
                return true;
            }
            //--
            if (last.GetSlotX() == (circle.GetSlotX() - 1) && last.GetSlotY() == (circle.GetSlotY() - 1)) {
                return true;
            }
            if (last.GetSlotX() == (circle.GetSlotX() - 1) && last.GetSlotY() == (circle.GetSlotY() + 1)) {
                return true;
            }
            if (last.GetSlotX() == (circle.GetSlotX() + 1) && last.GetSlotY() == (circle.GetSlotY() - 1)) {
                return true;
            }
            if (last.GetSlotX() == (circle.GetSlotX() + 1) && last.GetSlotY() == (circle.GetSlotY() + 1)) {
                return true;
            }
            return false;
        }
        private bool IsClearLevel () {
            // The path holds no duplicates, so equal counts mean every circle has been visited.
            if (selectCircles.Count == circleList.Length) return true;
            return false;
        }
    }
}
