/*
 * Connects the parts of LEVEL4. Initialize passes itself to LeafGroup and Blind. ClearEvent, which
 * LeafGroup calls once all leaves are done, shows the blind, and ClearLevel forwards to
 * MainLogic.ClearEvent. A missing LeafGroup or Blind reference is skipped.
 */
using UnityEngine;

namespace LEVEL4
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;
        [SerializeField]
        private RectTransform guideHeight = null;

        [Header("[Game Data]")]
        [SerializeField]
        private LeafGroup leafGroup = null;
        [SerializeField]
        private Blind blind = null;

        // ----------
        private MainLogic levelData = null;

        /***
         * Initialize Methods
         */
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(null != leafGroup)
            {
                leafGroup.Initialize(this);
            }

            if(null != blind)
            {
                blind.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(null != blind)
            {
                blind.ShowBlind();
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
        /// Width comes from one guide and height from the other; both guides must be assigned,
        /// since neither is null-checked.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
