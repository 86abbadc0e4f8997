/*
 * Rotates the minute hand by drag deltas, keeps a whole-minute reading and passes each delta to
 * ClockHands so the hour hand follows. It sends no reading back to ClockHands, and Minute is only
 * exposed through the property. A click sound plays on select.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL32
{
    public class MinuteHand : MonoBehaviour
    {
        private ClockHands clockHands;
        private RectTransform rect;

        public float CurrentAngle { get; private set; }
        private int currentMinute;
        public int Minute
        {
            get { return currentMinute; }
        }

        private Vector2 prevTouchPos;

        private float degreesPerMinute = 360 / 60;

        public void Initialize(ClockHands clock)
        {
            clockHands = clock;
            rect = GetComponent<RectTransform>();

            CurrentAngle = rect.localEulerAngles.z;
        }

        public void UpdateAngle(float angleoffset, bool isself = false)
        {
            if (rect != null)
            {
                CurrentAngle += angleoffset;

                // The comparison is strict, so an angle of exactly -360 is kept and reads as
                // minute 360 / 6 = 60.
                if (CurrentAngle < -360f)
                {
                    CurrentAngle -= -360f;
                }

                if (CurrentAngle > 0)
                {
                    CurrentAngle = (360f - CurrentAngle) * -1f;
                }

                rect.localRotation = Quaternion.Euler(0f, 0f, CurrentAngle);
                UpdateCurrentMinute(Mathf.Abs(CurrentAngle));
            }
        }

        private void UpdateCurrentMinute(float angle)
        {
            // An absolute angle of 100 gives 100 / 6 = 16.67, truncated to minute 16.
            currentMinute = (int)System.Math.Truncate(angle / degreesPerMinute);
            if(currentMinute < 1)
            {
                currentMinute = 0;
            }
        }

        public void Select(BaseEventData eventData)
        {
            prevTouchPos = Input.mousePosition;
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void UnSelect(BaseEventData eventData)
        {

        }

        public void Drag(BaseEventData eventData)
        {
            if (clockHands != null)
            {
                // Moving the hour hand by a twelfth of this delta reaches ClockHands.UpdateHour.
                // The hour hand's own update never calls back into this method, so the two updates
                // do not loop.
                var angleOffset = GameConfig.GetAngleOffset(Input.mousePosition, prevTouchPos, rect.position);
                UpdateAngle(angleOffset, true);

                clockHands.UpdateHourHandAngle(angleOffset);
            }

            prevTouchPos = Input.mousePosition;
        }
    }
}
