/*
 * Coordinates the level's two circles and two boxes. Initialize hands itself to each node so their
 * input can call back; drags of either circle arrive at UpdateCirclePos, and releases arrive at
 * CheckSnap. Once both circles rest on boxes, ClearLevel plays each node's success effect and
 * tells MainLogic. GetParentSize reports the width and height of the guide rects.
 */
using UnityEngine;

namespace LEVEL47
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Nodes]")]
        [SerializeField] private Circle leftCircle;
        [SerializeField] private Circle rightCircle;
        [SerializeField] private Box leftBox;
        [SerializeField] private Box rightBox;
        
        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (leftCircle != null)
            {
                leftCircle.Initialize(this);
            }

            if (rightCircle != null)
            {
                rightCircle.Initialize(this);
            }

            if (leftBox != null)
            {
                leftBox.Initialize(this);
            }

            if (rightBox != null)
            {
                rightBox.Initialize(this);
            }
        }

        /// <summary>
        /// Both circles move by the same horizontal offset: dragging the left one by 0.2 while the
        /// right is not held moves both by 0.2. A partner that is itself held is skipped, so with
        /// two pointers each circle follows only its own drag. Nothing moves if either circle is
        /// missing.
        /// </summary>
        public void UpdateCirclePos(Circle target, float offset)
        {
            if (leftCircle == null || rightCircle == null)
            {
                return;
            }

            if (leftCircle.Equals(target))
            {
                leftCircle.UpdatePos(offset);
                if (!rightCircle.IsSelected)
                {
                    rightCircle.UpdatePos(offset);
                }
            }

            if (rightCircle.Equals(target))
            {
                rightCircle.UpdatePos(offset);
                if (!leftCircle.IsSelected)
                {
                    leftCircle.UpdatePos(offset);
                }
            }
        }

        /// <summary>
        /// Both circles re-check on any release, because a circle carried along by its partner can
        /// land on a box without being touched.
        /// </summary>
        public void CheckSnap()
        {
            if (leftCircle != null)
            {
                leftCircle.CheckSnap();
            }

            if (rightCircle != null)
            {
                rightCircle.CheckSnap();
            }

            if (IsAllCircleSnap())
            {
                ClearLevel();
            }
        }

        /// <summary>
        /// A missing circle counts as not snapped.
        /// </summary>
        private bool IsAllCircleSnap()
        {
            if (leftCircle == null || !leftCircle.IsSnapped)
            {
                return false;
            }

            if (rightCircle == null || !rightCircle.IsSnapped)
            {
                return false;
            }

            return true;
        }

        public void ClearLevel()
        {
            if (leftCircle != null)
            {
                leftCircle.Success();
            }

            if (rightCircle != null)
            {
                rightCircle.Success();
            }

            if (leftBox != null)
            {
                leftBox.Success();
            }

            if (rightBox != null)
            {
                rightBox.Success();
            }

            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
