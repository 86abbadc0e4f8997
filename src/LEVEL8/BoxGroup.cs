/*
 * Judges level 8. Initialize collects the child Boxes and counts those flagged IsWrongSlot. Each
 * finished select or unselect tween calls CheckSuccess, which waits until the selection count
 * reaches that number. It then either hides the wrong boxes and runs the success sequence, or
 * resets every box. The success path plays the clear sound, staggers blue flashes by BoxGroup
 * after one second, and finally notifies SolveData.
 */
using UnityEngine;

namespace LEVEL8
{
    public class BoxGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Box[] boxList;

        /// <summary>
        /// The number of boxes flagged IsWrongSlot, fixed at Initialize; it is also the number of
        /// selections that ends a round.
        /// </summary>
        int WrongCount { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            boxList = GetComponentsInChildren<Box>();

            foreach(Box box in boxList)
            {
                box.Initialize(this);

                if(box.IsWrongSlot)
                {
                    WrongCount++;
                }
            }
        }

        public void CheckSuccess()
        {
            if(!IsSelectDone())
            {
                return;
            }

            if(IsSuccess())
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
            // With 3 wrong boxes, 3 selections end the round.
            return GetSelectBoxCount() >= WrongCount;
        }

        private bool IsSuccess()
        {
            // Success requires the selected set to equal the wrong set exactly; any selected
            // correct box or unselected wrong box fails.
            foreach(Box box in boxList)
            {
                //틀린 칸을 선택하지 않은 경우
                if(box.IsWrongSlot && !box.IsSelected)
                {
                    return false;
                }

                //맞는 칸을 선택한 경우
                if(!box.IsWrongSlot && box.IsSelected)
                {
                    return false;
                }
            }

            return true;
        }

        private void HideWrongBoxes()
        {
            foreach(Box box in boxList)
            {
                if(box.IsWrongSlot)
                {
                    box.HideBox();
                }
            }

            // The 1 s delay lets the red fades (0.5–1 s) finish before the blue stagger begins.
            Invoke("SuccessBoxes", 1f);
            PlaySceneController.Instance.ClearSound();
        }

        private void SuccessBoxes()
        {
            foreach(Box box in boxList)
            {
                if(box.IsWrongSlot)
                {
                    continue;
                }

                box.Success(box.BoxGroup * 0.5f);
            }

            // ClearLevel fires as the last group's flash starts; with groups 0 to 3 it runs 1.5 s
            // after this method.
            Invoke("ClearLevel", GetLastGroup() * 0.5f);
        }

        private void ResetBoxes()
        {
            // Each ResetBox fades to grey and then calls CheckSuccess; those calls return early
            // while selections stay below WrongCount.
            foreach(Box box in boxList)
            {
                box.ResetBox();
            }
        }

        private int GetSelectBoxCount()
        {
            int selectBoxCount = 0;
            foreach(Box box in boxList)
            {
                if(box.IsSelected)
                {
                    selectBoxCount++;
                }
            }

            return selectBoxCount;
        }

        private int GetLastGroup()
        {
            // Starting at 0 means that when every correct box is in group 0, the clear is
            // scheduled with no delay.
            int lastGroup = 0;
            foreach(Box box in boxList)
            {
                if(box.IsWrongSlot)
                {
                    continue;
                }

                if(box.BoxGroup > lastGroup)
                {
                    lastGroup = box.BoxGroup;
                }
            }

            return lastGroup;
        }

        private void ClearLevel()
        {
            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
