/*
 * Links MainLogic with the ButtonGroup. Initialize stores the MainLogic and initializes the group
 * with itself, and ClearLevel, which the group calls after its success sequence, forwards to
 * MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL40
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;
        [SerializeField]
        private RectTransform guideHeight = null;

        [Header("[Nodes]")]
        [SerializeField]
        private ButtonGroup buttonGroup = null;

        // ----------
        private MainLogic levelData = null;

        /***
         * Initialize Methods
         */
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(null != buttonGroup)
            {
                buttonGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if(null != levelData)
            {
                levelData.ClearEvent();
            }
        }
        
        /// <summary>
        /// Reads width and height from two separate guide rects; both must be assigned, since
        /// neither is null-checked.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
