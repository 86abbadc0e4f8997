/*
 * Coordinates level 35: the drag box is dropped on the target, then four folding boxes appear and
 * must all be folded, after which the target animates and the level clears. Initialize hands this
 * object to every piece. The pieces call back into it to advance phases, to ask whether a pair may
 * fold and to move both boxes of a pair together. Completion is checked on each pointer release
 * and reported to MainLogic through ClearLevel.
 */
using UnityEngine;

namespace LEVEL35
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField]
        private TargetBox targetBox;
        [SerializeField]
        private DragBox dragBox;

        [SerializeField]
        private FoldingBox foldingBoxLeft;
        [SerializeField]
        private FoldingBox foldingBoxRight;
        [SerializeField]
        private FoldingBox foldingBoxUp;
        [SerializeField]
        private FoldingBox foldingBoxDown;

        private MainLogic levelData;

        /// <summary>
        /// Initialization is nested. Without a target box nothing else is initialized, and without
        /// a drag box no folding box is.
        /// </summary>
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (targetBox != null)
            {
                targetBox.Initialize(this);

                if (dragBox != null)
                {
                    dragBox.Initialize(this, targetBox.GetPosition());

                    if (foldingBoxLeft != null)
                        foldingBoxLeft.Initialize(this);
                    if (foldingBoxRight != null)
                        foldingBoxRight.Initialize(this);
                    if (foldingBoxUp != null)
                        foldingBoxUp.Initialize(this);
                    if (foldingBoxDown != null)
                        foldingBoxDown.Initialize(this);
                }
            }
        }

        public void CollapseBoxDone()
        {
            // Waits half a second after the collapse before showing the folding boxes; Invoke
            // finds ShowFoldingBoxes by its name.
            Invoke("ShowFoldingBoxes", 0.5f);
        }

        private void ShowFoldingBoxes()
        {
            if (foldingBoxLeft != null)
                foldingBoxLeft.ShowBox();
            if (foldingBoxRight != null)
                foldingBoxRight.ShowBox();
            if (foldingBoxUp != null)
                foldingBoxUp.ShowBox();
            if (foldingBoxDown != null)
                foldingBoxDown.ShowBox();
        }

        public void ResetData()
        {
            if (foldingBoxLeft != null)
                foldingBoxLeft.ResetData();
            if (foldingBoxRight != null)
                foldingBoxRight.ResetData();
            if (foldingBoxUp != null)
                foldingBoxUp.ResetData();
            if (foldingBoxDown != null)
                foldingBoxDown.ResetData();
        }

        public void ClearLevel()
        {
            if (levelData != null)
                levelData.ClearEvent();
        }

        public void UpdateSuccessFolding()
        {
            // Returns early unless all four boxes exist and are done, so each release can call it.
            // On success the boxes are hidden and the target's success animation starts.
            if (!IsSuccessAllFolding())
                return;
            
            if (foldingBoxLeft != null)
                foldingBoxLeft.gameObject.SetActive(false);
            if (foldingBoxRight != null)
                foldingBoxRight.gameObject.SetActive(false);
            if (foldingBoxUp != null)
                foldingBoxUp.gameObject.SetActive(false);
            if (foldingBoxDown != null)
                foldingBoxDown.gameObject.SetActive(false);
            
            if (targetBox != null)
                targetBox.Success();

            PlaySceneController.Instance.ClearSound();
        }

        /// <summary>
        /// Both boxes get the same offset, and their opposite update signs move them toward each
        /// other.
        /// </summary>
        public void UpdateHorizontalFolding(Vector2 offset)
        {
            if (foldingBoxLeft != null)
                foldingBoxLeft.UpdatePos(offset);
            if (foldingBoxRight != null)
                foldingBoxRight.UpdatePos(offset);
        }

        public void UpdateVerticalFolding(Vector2 offset)
        {
            // The offset is negated before the boxes apply their own signs. A downward drag of 0.5
            // units on the up box moves it down 0.5 and the down box up 0.5.
            if (foldingBoxUp != null)
                foldingBoxUp.UpdatePos(offset * -1);
            if (foldingBoxDown != null)
                foldingBoxDown.UpdatePos(offset * -1);
        }

        /// <summary>
        /// Needs both horizontal boxes. On touch platforms both must be held at once; on other
        /// platforms the method returns true whatever the selection, so one pointer can fold the
        /// pair.
        /// </summary>
        public bool IsAllowHorizontalFolding()
        {
            if (foldingBoxLeft == null || foldingBoxRight == null)
                return false;

            if (Input.touchSupported)
            {
                if (!foldingBoxLeft.IsSelected || !foldingBoxRight.IsSelected)
                    return false;
            }
            else
            {
                if (foldingBoxLeft.IsSelected || foldingBoxRight.IsSelected)
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Same rule for the up and down pair.
        /// </summary>
        public bool IsAllowVerticalFolding()
        {
            if (foldingBoxUp == null || foldingBoxDown == null)
                return false;

            if (Input.touchSupported)
            {
                if (!foldingBoxUp.IsSelected || !foldingBoxDown.IsSelected)
                    return false;
            }
            else
            {
                if (foldingBoxUp.IsSelected || foldingBoxDown.IsSelected)
                    return true;
            }

            return true;
        }

        public bool IsSuccessAllFolding()
        {
            if (foldingBoxLeft == null || !foldingBoxLeft.IsDone)
                return false;
            if (foldingBoxRight == null || !foldingBoxRight.IsDone)
                return false;
            if (foldingBoxUp == null || !foldingBoxUp.IsDone)
                return false;
            if (foldingBoxDown == null || !foldingBoxDown.IsDone)
                return false;

            return true;
        }
    }
}
