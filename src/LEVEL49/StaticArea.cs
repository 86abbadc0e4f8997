/*
 * Holds the level's turn counter and the pivot the ball rotates around. The count starts at
 * defaultCount, is clamped to 0 to 9 after every change and is shown on a text label. At zero the
 * label hides and the goal area appears in its place. The drag ball reads CurrentCount on release
 * to decide whether it may move.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL49
{
    public class StaticArea : MonoBehaviour
    {
        [SerializeField]
        private Text countText = null;

        [SerializeField]
        private GameObject goalArea = null;

        [SerializeField]
        private int defaultCount = 5;

        private RectTransform rect = null;

        public int CurrentCount { get; private set; }

        public void Initialize(SolveData solve)
        {
            rect = GetComponent<RectTransform>();
            CurrentCount = defaultCount;
            UpdateCountText();
        }

        /// <summary>
        /// Sets the count directly, clamped to 0 to 9; for example 12 becomes 9 and -3 becomes 0.
        /// </summary>
        public void UpdateAngleCount(int count)
        {
            CurrentCount = count;
            if (CurrentCount < 0)
            {
                CurrentCount = 0;
            }

            if (CurrentCount > 9)
            {
                CurrentCount = 9;
            }
            UpdateCountText();
        }

        /// <summary>
        /// Clamping after the step keeps the count in range, so an increase at 9 leaves it at 9.
        /// </summary>
        public void IncreaseCount()
        {
            CurrentCount++;
            if (CurrentCount < 0)
            {
                CurrentCount = 0;
            }

            if (CurrentCount > 9)
            {
                CurrentCount = 9;
            }
            UpdateCountText();
        }

        public void DecreaseCount()
        {
            CurrentCount--;
            if (CurrentCount < 0)
            {
                CurrentCount = 0;
            }

            if (CurrentCount > 9)
            {
                CurrentCount = 9;
            }
            UpdateCountText();
        }

        private void UpdateCountText()
        {
            if (countText != null)
            {
                countText.text = CurrentCount.ToString();
            }

            // With the default of 5, five decreases reach 0, which hides the number and reveals
            // the goal area.
            if (CurrentCount < 1)
            {
                if (countText != null)
                {
                    countText.gameObject.SetActive(false);
                }
                if (goalArea != null)
                {
                    goalArea.SetActive(true);
                }
            }
            else
            {
                if (countText != null)
                {
                    countText.gameObject.SetActive(true);
                }
                if (goalArea != null)
                {
                    goalArea.SetActive(false);
                }
            }
        }

        /// <summary>
        /// World position of this area; it returns the origin if Initialize has not yet cached the
        /// transform.
        /// </summary>
        public Vector3 GetPivot()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }
    }
}
