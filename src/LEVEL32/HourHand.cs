/*
 * Rotates the hour hand by drag deltas and reports the resulting hour. Every angle change is
 * wrapped into the negative range, applied as the z rotation and converted to a whole hour that
 * goes to ClockHands.UpdateHour. A drag also turns the minute hand through ClockHands. Initialize
 * must run before dragging.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL32
{
    public class HourHand : MonoBehaviour
    {
        private ClockHands clockHands;
        private RectTransform rect;

        public float CurrentAngle { get; private set; }
        private int currentHour;
        public int Hour
        {
            get { return currentHour; }
        }

        private Vector2 prevTouchPos;

        private float degreesPerHour = 360 / 12;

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
                // Example: an angle of -5 plus an offset of 15 gives 10, which wraps to -350. An
                // angle of -355 minus 10 gives -365, which wraps to -5.
                CurrentAngle += angleoffset;

                if (CurrentAngle <= -360f)
                {
                    CurrentAngle -= -360f;
                }

                if (CurrentAngle > 0)
                {
                    CurrentAngle = (360f - CurrentAngle) * -1f;
                }

                rect.localRotation = Quaternion.Euler(0f, 0f, CurrentAngle);

                UpdateCurrentHour(Mathf.Abs(CurrentAngle));
            }
        }

        private void UpdateCurrentHour(float angle)
        {
            // Truncation maps each 30-degree sector to one hour, so an absolute angle of 95 gives
            // hour 3.
            currentHour = (int)System.Math.Truncate(angle / degreesPerHour);

            if (clockHands != null)
            {
                clockHands.UpdateHour(currentHour);
            }
        }

        public void Select(BaseEventData eventData)
        {
            prevTouchPos = Input.mousePosition;
        }

        public void UnSelect(BaseEventData eventData)
        {

        }

        public void Drag(BaseEventData eventData)
        {
            if (clockHands != null)
            {
                // rect comes from Initialize, and the prevTouchPos stored by Select is the
                // reference point for the first delta.
                var angleOffset = GameConfig.GetAngleOffset(Input.mousePosition, prevTouchPos, rect.position);
                UpdateAngle(angleOffset, true);

                clockHands.UpdateMinuteHandAngle(angleOffset);
            }

            prevTouchPos = Input.mousePosition;
        }
    }
}
