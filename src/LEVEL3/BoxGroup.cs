/*
 * Checks the box grid against a fixed set of clear slots. Initialize collects child Boxes and
 * links them to this group. Each box calls CheckSuccess after its color tween. On success every
 * box is told to show the result, the clear sound plays, and ClearLevel reaches SolveData one
 * second later.
 */
using UnityEngine;

namespace LEVEL3
{
    public class BoxGroup : MonoBehaviour
    {
        [SerializeField] private Vector2[] clearSlots;

        private SolveData solveData;

        private Box[] boxList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            boxList = GetComponentsInChildren<Box>();

            foreach (var box in boxList)
                box.Initialize(this);
        }

        public void CheckSuccess()
        {
            if (IsSuccess())
            {
                foreach (var box in boxList)
                    box.Success();

                PlaySceneController.Instance.ClearSound();

                // Invoke finds ClearLevel by its name string.
                Invoke("ClearLevel", 1f);
            }
        }

        /// <summary>
        /// Succeeds only when the selected boxes are exactly those whose Slot is in clearSlots. For
        /// example, with clearSlots (0,0) and (1,1), selecting both gives true, also selecting
        /// (0,1) gives false, and leaving (1,1) unselected gives false.
        /// </summary>
        private bool IsSuccess()
        {
            foreach (var box in boxList)
            {
                // Should selected
                if (box.IsSelected)
                {
                    if (!IsExistClearSlot(box.Slot))
                        return false;
                }
                else
                {
                    if (IsExistClearSlot(box.Slot))
                        return false;
                }
            }

            return true;
        }

        private bool IsExistClearSlot(Vector2 slot)
        {
            foreach(var v in clearSlots)
            {
                // Vector2.Equals compares components exactly, so slots must match to the float.
                if (v.Equals(slot))
                    return true;
            }

            return false;
        }

        private void ClearLevel()
        {
            if (solveData != null)
                solveData.ClearLevel();
        }
    }
}
