/*
 * Holds the clock's minute and hour hands and checks them against the goal time. A minute-hand
 * drag feeds its angle change to UpdateHourHandAngle, which moves the hour hand a twelfth as far.
 * Releasing the minute hand calls CheckGoalHour. A match asks SolveData to show the blind and sets
 * IsDone, which the minute hand reads to ignore further input.
 */
using UnityEngine;

namespace LEVEL20
{
    public class ClockHands : MonoBehaviour
    {
        [SerializeField]
        private MinuteHand minuteHand;

        [SerializeField]
        private HourHand hourHand;

        private SolveData solveData;

        /// <summary>
        /// True once the goal time is matched; nothing here sets it back to false.
        /// </summary>
        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            this.solveData = solve;

            if (this.minuteHand != null)
            {
                this.minuteHand.Initialize(this);
            }

            if (this.hourHand != null)
            {
                this.hourHand.Initialize(this);
            }
        }

        public void UpdateMinuteHandAngle(float offset)
        {
            if (this.minuteHand != null)
            {
                // Equivalent to multiplying by 12: an offset of 2.5 becomes 30 degrees.
                var angle = (360 * offset) / 30f;
                this.minuteHand.UpdateAngle(angle);
            }
        }

        public void UpdateHourHandAngle(float offset)
        {
            if (this.hourHand != null)
            {
                // Equivalent to dividing by 12. A full 360-degree turn of the minute hand moves
                // the hour hand 30 degrees (one hour mark), and a 6-degree one-minute step moves
                // it 0.5 degrees.
                var angle = (30 * offset) / 360f;
                this.hourHand.UpdateAngle(angle);
            }
        }

        /// <summary>
        /// A missing reference or a mismatched hour or minute leaves the puzzle unsolved. With the
        /// default goal of 7 and 5, the hour hand must read 7 and the minute hand 5 at the moment
        /// of release.
        /// </summary>
        public void CheckGoalHour()
        {
            if (this.solveData == null)
            {
                return;
            }

            if (this.hourHand == null)
            {
                return;
            }

            if (this.minuteHand == null)
            {
                return;
            }

            if (this.hourHand.Hour != this.solveData.GoalHour)
            {
                return;
            }

            if (this.minuteHand.Minute != this.solveData.GoalMinute)
            {
                return;
            }

            this.solveData.ShowBlind();
            this.IsDone = true;
        }
    }
}
