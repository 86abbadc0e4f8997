/*
 * Checks that the player picks every child box in ascending BoxIndex order. Initialize hands each
 * Box this group, and boxes report picks through SelectBox. Once as many picks as boxes have
 * arrived, ClearEvent either resets everything, or marks the boxes cleared, plays the clear sound
 * and two seconds later tells SolveData the level is solved.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LEVEL42
{
    public class BoxGroup : MonoBehaviour
    {
        private SolveData solveData;

        private Box[] boxList;
        private List<Box> selectList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            boxList = this.GetComponentsInChildren<Box>();
            selectList = new List<Box>();

            foreach (Box box in boxList)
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
            // Requires the i-th pick to have BoxIndex i, counting from 1. Example with three
            // boxes: picks 1, 3, 2 fail at the second entry and all boxes reset, while picks 1, 2,
            // 3 pass.
            int boxOrder = 1;

            foreach(Box box in selectList)
            {
                if(box.BoxIndex != boxOrder)
                {
                    ResetBoxes();
                    return;
                }

                boxOrder++;
            }

            foreach(Box box in boxList)
            {
                box.ClearBox();
            }

            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 2);
        }

        private void ClearLevel()
        {
            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        private void ResetBoxes()
        {
            foreach(Box box in boxList)
            {
                box.ResetBox();
            }

            selectList.Clear();
        }

        private bool IsAllBoxSelected()
        {
            foreach(Box box in boxList)
            {
                if(box.IsSelected == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
