/*
 * Runs the sequence in which each direction press must match the next shape in child order. A
 * correct press matches that shape and advances CurrentIndex; a wrong one flashes the background
 * and resets every shape back to index 0. When all shapes are used it reports the clear to
 * SolveData and sets IsDone.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL43
{
    public class ShapeGroup : MonoBehaviour
    {
        private SolveData solveData;

        private int CurrentIndex { get; set; }
        private Shape[] shapeList;
        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            shapeList = this.GetComponentsInChildren<Shape>();

            foreach(Shape shape in shapeList)
            {
                shape.Initialize();
            }

            CurrentIndex = 0;
        }

        /// <summary>
        /// Callers check IsDone first, which keeps CurrentIndex inside shapeList after the last
        /// match. Example with shapes LEFT, RIGHT, LEFT: presses LEFT, RIGHT, RIGHT match two
        /// shapes, then the third press resets the group.
        /// </summary>
        public void MatchShape(DIRTYPE dir)
        {
            int matchIndex = CurrentIndex;

            if(shapeList[matchIndex] != null)
            {
                if(shapeList[matchIndex].Dir == dir)
                {
                    shapeList[matchIndex].MatchShape();
                    CurrentIndex = matchIndex + 1;
                    CheckAllDone();
                }
                else
                {
                    ResetGroup();
                }
            }

            // The click plays for correct and wrong presses alike.
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        private void CheckAllDone()
        {
            if(IsAllDone())
            {
                if(solveData != null)
                {
                    solveData.ClearLevel();
                }

                IsDone = true;
            }
        }

        private bool IsAllDone()
        {
            foreach(Shape shape in shapeList)
            {
                if(shape.IsUsed == false)
                {
                    return false;
                }
            }

            return true;
        }

        public void ResetGroup()
        {
            if(solveData != null)
            {
                solveData.FlashBackground();
            }

            foreach(Shape shape in shapeList)
            {
                shape.ResetShape();
            }

            CurrentIndex = 0;
        }
    }
}
