/*
 * Judges the player's selection of boxes. Initialize collects the child boxes and counts those
 * marked IsWrongSlot, and boxes call CheckSuccess after each color tween. When the selected count
 * reaches that number, one of two things happens. If the selection is exactly the wrong-slot set,
 * those boxes are hidden, the others turn blue group by group and the level clears. Otherwise
 * every box is reset.
 */
using UnityEngine;

namespace LEVEL12
{
    public class BoxGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Box[] boxList;

        private int WrongCount { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            boxList = GetComponentsInChildren<Box>();

            foreach (Box box in boxList)
            {
                box.Initialize(this);
                if (box.IsWrongSlot) WrongCount++;
            }
        }

        public void CheckSuccess()
        {
            if (IsSelectDone() == false) return;

            if (IsSuccess())
            {
                HideWrongBoxes();
            }
            else
            {
                ResetBoxes();
            }
        }

        public bool IsSelectDone()
        {
            // With no wrong-slot boxes this is always true, so every click is ignored.
            return (GetSelectBoxCount() >= WrongCount);
        }
        private bool IsSuccess()
        {
            foreach (Box box in boxList)
            {
                // Because selection stops at WrongCount, passing here means every wrong box and no
                // right box is selected.
                if (box.IsWrongSlot == true && box.IsSelected == false) return false;
                if (box.IsWrongSlot == false && box.IsSelected == true) return false;
            }

            return true;
        }

        private void HideWrongBoxes()
        {
            foreach (Box box in boxList)
            {
                if (box.IsWrongSlot)
                {
                    box.HideBox();
                }
            }
            
            PlaySceneController.Instance.ClearSound();
            Invoke(nameof(SuccessBoxes), 1);
        }

        private void SuccessBoxes()
        {
            foreach (Box box in boxList)
            {
                if (box.IsWrongSlot) continue;
                // For example, groups 0, 1 and 2 start their blue tint at 0, 0.5 and 1 second
                // after this call.
                box.Success(box.BoxGroup * 0.5f);
            }

            // With groups up to 2, ClearLevel runs 1 second later, just as the last tint begins.
            Invoke(nameof(ClearLevel), GetLastGroup() * 0.5f);
        }

        private void ResetBoxes()
        {
            foreach (Box box in boxList)
            {
                box.ResetBox();
            }
        }

        private int GetSelectBoxCount()
        {
            int count = 0;
            foreach (Box box in boxList)
            {
                if (box.IsSelected) count++;
            }
            return count;
        }

        private int GetLastGroup()
        {
            // Wrong-slot boxes are skipped, and if every right box has a negative group the result
            // stays 0.
            int last = 0;
            foreach ( Box box in boxList )
            {
                if (box.IsWrongSlot) continue;
                if (box.BoxGroup > last)
                {
                    last = box.BoxGroup;
                }
            }

            return last;
        }
        private void ClearLevel()
        {
            if (solveData != null) solveData.ClearLevel();
        }
    }
}
