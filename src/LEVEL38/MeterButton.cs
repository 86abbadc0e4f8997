/*
 * A press-and-hold button. After it has been held for beginMeterTime seconds, it tells SolveData
 * every frame to grow the meter. Releasing resets the hold timer and tells SolveData to shrink the
 * meter.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL38
{
    public class MeterButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private float beginMeterTime = 3f;

        private SolveData solveData;
        private bool isPushed = false;
        private float currentPushTime = 0f;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
        }

        private void Update()
        {
            if(isPushed == false)
            {
                return;
            }

            currentPushTime += Time.deltaTime;
            if(currentPushTime >= beginMeterTime)
            {
                // The time is capped so the condition stays true, which means PushedButton is
                // called every frame while held, not just once. Example: with a delay of 3
                // seconds, growth starts on the first frame after 3 seconds of holding.
                currentPushTime = beginMeterTime;

                if(solveData != null)
                {
                    solveData.PushedButton();
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isPushed = true;

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        /// <summary>
        /// Release always calls PullButton, even when the hold never reached beginMeterTime.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            isPushed = false;
            currentPushTime = 0f;

            if(solveData != null)
            {
                solveData.PullButton();
            }
        }
    }
}
