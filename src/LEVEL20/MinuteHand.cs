/*
 * Turns pointer drags on the minute hand into rotation and a minute reading. Select stores the
 * pointer position. Each Drag converts the movement since the stored position into an angle offset
 * that rotates this hand and, through ClockHands, the hour hand. UnSelect asks ClockHands to check
 * the goal time. The angle is kept at or below zero, and its absolute value divided by 6 gives the
 * minute.
 */
using System;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL20
{
    public class MinuteHand : MonoBehaviour
    {
        private ClockHands clockHands;

        private RectTransform rect;

        private int currentMinute;

        /// <summary>
        /// Pointer position from the last Select or Drag; each drag step measures from here, so
        /// rotation is applied incrementally.
        /// </summary>
        private Vector2 prevTouchPos;

        public float CurrentAngle { get; private set; }

        /// <summary>
        /// 360 / 60 is integer division, which here is exactly 6, so nothing is lost.
        /// </summary>
        private float degreesPerMinute = 360 / 60;

        public int Minute
        {
            get
            {
                return this.currentMinute;
            }
        }

        public void Initialize(ClockHands clock)
        {
            this.clockHands = clock;
            this.rect = this.GetComponent<RectTransform>();
            // Unity reports the authored z rotation in the 0 to 360 range; the first UpdateAngle
            // folds it to zero or below.
            this.CurrentAngle = this.rect.localEulerAngles.z;
        }

        public void UpdateAngle(float angleoffset, bool isself = false)
        {
            if (this.rect != null)
            {
                this.CurrentAngle += angleoffset;

                // An angle below -360 gets 360 added (-370 becomes -10), and a positive angle
                // becomes its negative counterpart (10 becomes -350).
                if (this.CurrentAngle < -360f)
                {
                    this.CurrentAngle -= -360f;
                }

                if (this.CurrentAngle > 0f)
                {
                    this.CurrentAngle = (360f - this.CurrentAngle) * -1;
                }

                this.rect.localRotation = Quaternion.Euler(0, 0, this.CurrentAngle);

                this.UpdateCurrentMinute(Mathf.Abs(this.CurrentAngle));
            }
        }

        private void UpdateCurrentMinute(float angle)
        {
            // Example: an absolute angle of 33 degrees gives 33 / 6 = 5.5, truncated to minute 5.
            this.currentMinute = (int)Math.Truncate((angle / this.degreesPerMinute));

            if (this.currentMinute < 1)
            {
                this.currentMinute = 0;
            }
        }

        public void Select(BaseEventData eventData)
        {
            // Once the clock is solved, a press neither stores a position nor plays the click.
            if (this.clockHands && this.clockHands.IsDone)
            {
                return;
            }

            this.prevTouchPos = Input.mousePosition;
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void UnSelect(BaseEventData eventData)
        {
            if (this.clockHands != null)
            {
                if (this.clockHands.IsDone)
                {
                    return;
                }

                // The goal is checked only on release, so passing through the goal time in the
                // middle of a drag does not count.
                this.clockHands.CheckGoalHour();
            }
        }

        public void Drag(BaseEventData eventData)
        {
            if (this.clockHands != null)
            {
                if (this.clockHands.IsDone)
                {
                    return;
                }

                // Passes the current and previous pointer positions and the hand's world position
                // to GameConfig.GetAngleOffset. The result is applied unchanged to this hand and,
                // scaled by a twelfth, to the hour hand.
                var angle = GameConfig.GetAngleOffset(Input.mousePosition, this.prevTouchPos, this.rect.position);

                this.UpdateAngle(angle, true);
                this.clockHands.UpdateHourHandAngle(angle);
            }

            // Updated even when ClockHands is missing, so the next drag step starts from this
            // position.
            this.prevTouchPos = Input.mousePosition;
        }
    }
}
