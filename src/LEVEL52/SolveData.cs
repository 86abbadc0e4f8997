/*
 * Connects the parts of level 52. Initialize sets up the top and bottom area triggers, then the
 * box, and only then the touch surface that drives that box. ClearLevel runs the box's Success
 * effect and then MainLogic's ClearEvent. GetParentSize reads the width from one guide and the
 * height from another.
 */
using UnityEngine;

namespace LEVEL52
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField] private AreaTrigger topTrigger;
        [SerializeField] private AreaTrigger bottomTrigger;
        [SerializeField] private MoveBox box;
        [SerializeField] private TouchEvent touchEvent;
        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if (topTrigger != null)
            {
                topTrigger.Initialize(this,true);
            }
            
            if (bottomTrigger != null)
            {
                bottomTrigger.Initialize(this, false);
            }

            if (box != null)
            {
                box.Initialize(this);
                // The touch surface is given the box only when the box exists; otherwise it keeps
                // no box and its drags do nothing.
                if (touchEvent != null)
                {
                    touchEvent.Initialize(this, box);
                }
            }
        }

        public void ClearLevel()
        {
            if (box != null)
            {
                // The box's tint and shrink start at once, while MainLogic waits 1 second before
                // LevelClear.
                box.Success();
            }
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize()
        {
            // Both guides must be assigned; AreaTrigger uses this width for its collider.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
