/*
 * Couples the two clock hands and turns the hour hand's position into progress on two blinds.
 * Turning either hand turns the other at the clock ratio of 12 to 1, and each hour-hand move
 * reports its hour to UpdateHour. First the top blind fills as the hour rises through a full turn.
 * Then the bottom blind fills as the hour falls back through a full turn, and finishing it calls
 * SolveData.ClearLevel.
 */
using UnityEngine;

namespace LEVEL32
{
    public class ClockHands : MonoBehaviour
    {
        [SerializeField]
        private MinuteHand minuteHand;
        [SerializeField]
        private HourHand hourHand;

        private SolveData solveData;

        private int prevHour = 0;
        private bool isTopHourDone = false;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (minuteHand != null)
            {
                minuteHand.Initialize(this);
            }

            if (hourHand != null)
            {
                hourHand.Initialize(this);
            }
        }

        public void UpdateMinuteHandAngle(float offset)
        {
            if (minuteHand != null)
            {
                // One degree of hour hand is twelve degrees of minute hand: an offset of 2.5 gives
                // 360 * 2.5 / 30 = 30.
                var angle = 360f * offset / 30f;
                minuteHand.UpdateAngle(angle);
            }
        }

        public void UpdateHourHandAngle(float offset)
        {
            if (hourHand != null)
            {
                var angle = 30f * offset / 360f;
                hourHand.UpdateAngle(angle);
            }
        }

        public void UpdateHour(int hour)
        {
            // In the top phase, hours pair into steps (0-1 give 0, through 10-11 give 5), and
            // prevHour changes only when the blind accepts a one-step move. Wrapping from that
            // last pair back to 0 sends step 6, ends the phase and sets prevHour to 12, so the
            // bottom wrap test cannot fire at once.
            if (!isTopHourDone)
            {
                if(prevHour == 10 && hour == 0)
                {
                    if (solveData && solveData.UpdateTopBlind(12 / 2))
                    {
                        isTopHourDone = true;
                        prevHour = 12;
                    }
                }
                else
                {
                    var topStep = hour / 2;
                    var step = (int)System.Math.Truncate((double)topStep);
                    if (solveData && solveData.UpdateTopBlind(step))
                    {
                        prevHour = hour;
                    }
                }

            }
            else
            {
                if(prevHour == 0 && hour == 11)
                {
                    if (solveData && solveData.UpdateBottomBlind(12 / 2))
                    {
                        solveData.ClearLevel();
                        prevHour = 0;
                    }
                }
                else
                {
                    // The bottom phase counts down. Hour 9 gives 6 - (11 / 2) = 1, and hour 1
                    // gives 6 - 1 = 5. Hours 10 and 11 send nothing, and prevHour follows every
                    // hour here, so after 0 a wrap to 11 sends step 6 and clears the level.
                    if (hour < 10)
                    {
                        var bottomStep = (hour + 2) / 2;
                        var step = (int)System.Math.Truncate((double)bottomStep);

                        if (solveData != null)
                        {
                            solveData.UpdateBottomBlind(6 - step);
                        }
                    }

                    prevHour = hour;
                }
            }
        }
    }
}
