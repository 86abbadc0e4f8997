/*
 * Wires up level 20 and holds its goal time. Initialize gives ClockHands and Blind a reference
 * back to this object. ClockHands reads GoalHour and GoalMinute when the minute hand is released
 * and calls ShowBlind on a match. The blind calls ClearLevel when its animation ends, which
 * forwards to MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL20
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
        private GameObject clock;

        [SerializeField]
        private ClockHands clockHands;

        [SerializeField]
        private Blind blind;
        private MainLogic levelData;

        /// <summary>
        /// The defaults of 7 and 5 apply unless the inspector overrides them. The hour hand reports
        /// 1 to 12, so a goal hour outside that range can never match.
        /// </summary>
        [Header("[Target Hours]")]
        [SerializeField]
        private int targetHour = 7;

        [SerializeField]
        private int targetMinute = 5;

        public int GoalHour
        {
            get
            {
                return this.targetHour;
            }
        }

        public int GoalMinute
        {
            get
            {
                return this.targetMinute;
            }
        }

        public void Initialize(MainLogic logic)
        {
            this.levelData = logic;

            if (this.clockHands != null)
            {
                this.clockHands.Initialize(this);
            }

            // The blind reads GetParentSize during its own Initialize, so both guides must already
            // be assigned at this point.
            if (this.blind != null)
            {
                this.blind.Initialize(this);
            }
        }

        public void ShowBlind()
        {
            if (this.blind != null)
            {
                this.blind.ShowBlind();
            }
        }

        public void ClearLevel()
        {
            if (this.levelData != null)
            {
                this.levelData.ClearEvent();
            }
        }

        /// <summary>
        /// No null checks, so both guides must be assigned in the inspector.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(this.guideWidth.rect.width, this.guideHeight.rect.height);
        }
    }
}
