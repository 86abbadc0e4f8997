/*
 * Coordinates a pair of panels for a level. When one panel reports a move, that panel shifts by
 * the offset and the other shifts by the opposite offset. Reset and success are sent to whichever
 * panels are assigned, and success is then passed on to the level logic. Size calculations read
 * the width and height guides.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL2
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private Panel leftPanel;

        [SerializeField]
        private Panel rightPanel;

        /// <summary>
        /// Set by Initialize and null until then, so ClearLevel does nothing before initialization.
        /// </summary>
        private MainLogic levelData;

        /// <summary>
        /// Must run before the panels call back into UpdatePos or ClearEvent. It gives each
        /// assigned panel this object, passing true for the left panel and false for the right.
        /// </summary>
        public void Initialize(MainLogic logic)
        {
            this.levelData = logic;

            if (this.leftPanel != null)
            {
                this.leftPanel.Initialize(this, true);
            }

            if (this.rightPanel != null)
            {
                this.rightPanel.Initialize(this, false);
            }
        }

        /// <summary>
        /// Equals identifies which panel reported the drag. The moving panel gets the offset and
        /// the other gets its negation: a left-panel offset of (10, 0) moves the right panel by
        /// (-10, 0). A panel that matches neither moves nothing.
        /// </summary>
        public void UpdatePos(Panel panel, Vector2 offset)
        {
            if (this.leftPanel && this.leftPanel.Equals(panel))
            {
                this.leftPanel.UpdatePos(offset);

                if (this.rightPanel != null)
                {
                    this.rightPanel.UpdatePos(offset * -1);
                }
            }

            if (this.rightPanel && this.rightPanel.Equals(panel))
            {
                this.rightPanel.UpdatePos(offset);

                if (this.leftPanel != null)
                {
                    this.leftPanel.UpdatePos(offset * -1);
                }
            }
        }

        public void ResetLevel()
        {
            if (this.leftPanel != null)
            {
                this.leftPanel.ResetData();
            }

            if (this.rightPanel != null)
            {
                this.rightPanel.ResetData();
            }
        }

        public void ClearEvent()
        {
            if (this.leftPanel != null)
            {
                this.leftPanel.Success();
            }

            if (this.rightPanel != null)
            {
                this.rightPanel.Success();
            }

            // Panels receive Success before the level logic is told.
            this.ClearLevel();
        }

        private void ClearLevel()
        {
            if (this.levelData != null)
            {
                this.levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Reads both guides with no null check, so both must be assigned in the inspector.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(this.guideWidth.rect.width, this.guideHeight.rect.height);
        }
    }
}
