/*
 * Runs the ordering check for all Box children. Each click appends the box to selectList. When the
 * list is as long as the box count, its order is compared with BoxIndex values 1, 2, 3 and so on.
 * A wrong order resets every box and empties the list. The right order clears all boxes, plays the
 * clear sound, and two seconds later hides the marks and tells SolveData.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL33
{
    public class BoxGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Box[] boxList;
        private List<Box> selectList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            boxList = GetComponentsInChildren<Box>();
            selectList = new List<Box>();

            foreach (var box in boxList)
            {
                box.Initialize(this);
            }
        }

        public void SelectBox(Box box)
        {
            box.SelectBox();
            selectList.Add(box);

            if(selectList.Count == boxList.Length)
            {
                ClearEvent();
            }
        }

        private void ClearEvent()
        {
            // Example with three boxes: clicking BoxIndex 1, 3, 2 fails at the second entry
            // because 3 is not 2.
            int index = 1;
            foreach(var box in selectList)
            {
                if(box.BoxIndex != index)
                {
                    ResetBoxes();
                    return;
                }

                index++;
            }

            foreach(var box in boxList)
            {
                box.ClearBox();
            }

            PlaySceneController.Instance.ClearSound();

            Invoke("ClearLevel", 2f);
        }

        private void ClearLevel()
        {
            foreach(var box in boxList)
            {
                box.ClearBoxDone();
            }

            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        private void ResetBoxes()
        {
            foreach(var box in boxList)
            {
                box.ResetBox();
            }

            selectList.Clear();
        }

        /// <summary>
        /// An empty box list counts as all selected.
        /// </summary>
        private bool IsAllBoxSelected()
        {
            foreach(var box in boxList)
            {
                if (!box.IsSelected)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
