/*
 * A counter that the player raises to targetCount: each press adds one, and holding the press
 * keeps adding at an ever shorter interval. Reaching the target clamps the counter, stops the hold
 * timer and reports the clear through SolveData.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL62 {
    public class NumberEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
        [SerializeField] private Text numberText;

        private SolveData solveData;
        private bool isTouching = false;
        private float pressingTime = 0.0f;
        private bool isDone = false;

        [SerializeField] private int targetCount = 100;
        [SerializeField] private float pressingDetect = 0.5f;
        private int currentNumber = 1;
        /// <summary>
        /// Hold interval in seconds; it starts at 0.5 and is reset to pressingDetect on each
        /// release.
        /// </summary>
        private float skipLimitTime = 0.5f;

        public void Initialize(SolveData solve) {
            solveData = solve;
            UpdateText();
        }

        private void Update() {
            if(isDone)
                return;

            if(!isTouching)
                return;

            // During a hold, steps come at the current interval, which then shrinks by 0.05 down
            // to a floor of 0.05. Starting from 0.5, steps come after 0.5, then 0.45, then 0.40
            // seconds, and so on.
            pressingTime += Time.deltaTime;
            if(pressingTime >= skipLimitTime) {
                IncreaseCount();

                pressingTime = 0.0f;
                skipLimitTime -= 0.05f;

                if(skipLimitTime < 0.05f)
                    skipLimitTime = 0.05f;
            }
        }

        private void IncreaseCount() {
            ++currentNumber;

            // The value is clamped, so the text never shows more than targetCount.
            if(currentNumber >= targetCount) {
                currentNumber = targetCount;
                isDone = true;
            }

            UpdateText();

            if(isDone && solveData != null) {
                solveData.ClearEvent();
            }
        }

        private void UpdateText() {
            if(numberText != null)
                numberText.text = currentNumber.ToString();
        }

        /// <summary>
        /// The press counts as one step on its own before the hold timer starts.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData) {
            IncreaseCount();
            
            isTouching = true;
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData) {
            isTouching = false;
            pressingTime = 0.0f;
            skipLimitTime = pressingDetect;
        }
    }
}
