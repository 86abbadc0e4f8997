/*
 * Rotates the hour hand by accumulated angle offsets and converts its angle into an hour. The
 * angle is kept at or below zero and applied as a z rotation. Its absolute value, divided into
 * 30-degree sectors, gives the hour, with the first sector reported as 12.
 */
using System;
using UnityEngine;

namespace LEVEL20
{
    public class HourHand : MonoBehaviour
    {
        private RectTransform rect;

        private int currentHour;

        public float CurrentAngle { get; private set; }

        /// <summary>
        /// 360 / 12f is float division, giving 30 degrees per hour.
        /// </summary>
        private float degreesPerHour = 360 / 12f;

        public int Hour
        {
            get
            {
                return this.currentHour;
            }
        }

        public void Initialize(ClockHands clock)
        {
            this.rect = this.GetComponent<RectTransform>();
            // Starts from the authored z rotation, which Unity reports in the 0 to 360 range; the
            // first UpdateAngle folds it to zero or below.
            this.CurrentAngle = this.rect.localEulerAngles.z;
        }

        public void UpdateAngle(float angleoffset, bool isself = false)
        {
            if (this.rect != null)
            {
                this.CurrentAngle += angleoffset;

                // An angle below -360 gets 360 added, so -370 becomes -10. A positive angle is
                // mapped to its negative equivalent, so 10 becomes -350.
                if (this.CurrentAngle < -360f)
                {
                    this.CurrentAngle -= -360f;
                }

                if (this.CurrentAngle > 0f)
                {
                    this.CurrentAngle = (360f - this.CurrentAngle) * -1;
                }

                this.rect.localRotation = Quaternion.Euler(0, 0, this.CurrentAngle);

                this.UpdateCurrentHour(Mathf.Abs(this.CurrentAngle));
            }
        }

        private void UpdateCurrentHour(float angle)
        {
            // Truncation picks the sector the hand is in: at 7:05 the hour hand sits at 212.5
            // degrees, and 212.5 / 30 = 7.08 gives 7.
            this.currentHour = (int)Math.Truncate((angle / this.degreesPerHour));

            // Angles from 0 to just under 30 degrees truncate to 0, which is reported as 12.
            if (this.currentHour < 1)
            {
                this.currentHour = 12;
            }
        }
    }
}
