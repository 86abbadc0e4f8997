/*
 * Runs a puzzle in three stages, left and right side by side: the lines move into a shared
 * collapse area, then the boxes do, then the boxes travel to their goals and the level is reported
 * cleared. Initialize hands this object to both boxes and both lines, and keeps the MainLogic so
 * the last stage can report back. Each Check method moves on only when both the left and right
 * members report the matching flag. Otherwise it returns quietly, so it can be called any number
 * of times. The stages run in order: lines collapsed, then boxes collapsed, then boxes finished.
 */
using UnityEngine;

namespace LEVEL10
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private RectTransform leftGoal;
        [SerializeField] private RectTransform rightGoal;
        [SerializeField] private RectTransform collapseArea;
        [SerializeField] private Box leftBox;
        [SerializeField] private Box rightBox;
        [SerializeField] private Line leftLine;
        [SerializeField] private Line rightLine;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (leftBox != null) leftBox.Initialize(this);
            if (rightBox != null) rightBox.Initialize(this);
            if (leftLine != null) leftLine.Initialize(this);
            if (rightLine != null) rightLine.Initialize(this);
        }

        /// <summary>
        /// Both lines aim at the same world position, the center of the collapse area.
        /// </summary>
        public void MoveToCollapseArea()
        {
            if (collapseArea != null)
            {
                if (leftLine != null) leftLine.MoveToCollapseArea(collapseArea.position);
                if (rightLine != null) rightLine.MoveToCollapseArea(collapseArea.position);
            }
        }

        public void CheckCollapseLines()
        {
            if (leftLine == null) return;
            if (rightLine == null) return;
            if (leftLine.IsCollapsed == false) return;
            if (rightLine.IsCollapsed == false) return;

            CollapseBoxes();
        }

        private void CollapseBoxes()
        {
            if (collapseArea != null)
            {
                if (leftBox != null)
                {
                    // Boxes use anchored coordinates and split to the area's left and right edges.
                    // For example, anchored x 100 and width 200 give x 0 for the left box and x
                    // 200 for the right box.
                    Vector2 collapsePos = new Vector2(collapseArea.anchoredPosition.x - (collapseArea.sizeDelta.x / 2), collapseArea.anchoredPosition.y);
                    leftBox.MoveToCollapseArea(collapsePos);
                }
                if (rightBox != null)
                {
                    Vector2 collapsePos = new Vector2(collapseArea.anchoredPosition.x + (collapseArea.sizeDelta.x / 2), collapseArea.anchoredPosition.y);
                    rightBox.MoveToCollapseArea(collapsePos);
                }
            }
        }

        public void CheckCollapsedBoxes()
        {
            if (leftBox == null) return;
            if (rightBox == null) return;
            if (leftBox.IsCollapsed == false) return;
            if (rightBox.IsCollapsed == false) return;

            FinishLevel();
        }

        private void FinishLevel()
        {
            // The lines are hidden before the boxes head to their goals, which are given as world
            // positions.
            if (leftLine != null) leftLine.gameObject.SetActive(false);
            if (rightLine != null) rightLine.gameObject.SetActive(false);

            if (leftBox && leftGoal) leftBox.MoveToGoal(leftGoal.position);
            if (rightBox && rightGoal) rightBox.MoveToGoal(rightGoal.position);
        }

        public void CheckFinish()
        {
            if (leftBox == null) return;
            if (rightBox == null) return;
            if (leftBox.IsFinished == false) return;
            if (rightBox.IsFinished == false) return;

            ClearLevel();
        }

        private void ClearLevel()
        {
            if (levelData != null) levelData.ClearEvent();
        }

        /// <summary>
        /// Width comes from one guide and height from the other. Both guides must be assigned,
        /// because their rects are read without a check.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
