/*
 * A bar whose height grows while IsGrowMeter is set and shrinks otherwise, at growSpeed units per
 * second, staying between zero and its authored height. Once it reaches the authored height it
 * locks as done and asks SolveData to clear the level.
 */
using UnityEngine;

namespace LEVEL38
{
    public class Meter : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        private Vector2 targetSize;
        private Vector2 originSize;

        [SerializeField] private float growSpeed = 100f;

        public bool IsGrowMeter { get; set; }

        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if(rect != null)
            {
                // The authored height becomes the goal, and the bar starts at zero height while
                // keeping its authored width.
                targetSize = originSize = rect.sizeDelta;
                originSize.y = 0f;

                rect.sizeDelta = originSize;
            }
        }

        private void Update()
        {
            if(IsDone)
            {
                return;
            }

            if(rect != null)
            {
                // Example: a growSpeed of 100 at 60 frames per second adds about 1.67 per frame,
                // so an authored height of 300 fills in about 3 seconds of continuous growth.
                Vector2 currentsize = rect.sizeDelta;
                if(IsGrowMeter)
                {
                    currentsize.y += Time.deltaTime * growSpeed;
                }
                else
                {
                    currentsize.y -= Time.deltaTime * growSpeed;
                }

                // The floor clamp runs first and the ceiling check second, so a bar that reaches
                // full height is always marked done.
                if(currentsize.y <= originSize.y)
                {
                    currentsize = originSize;
                }

                if(currentsize.y >= targetSize.y)
                {
                    currentsize = targetSize;
                    IsDone = true;
                }

                rect.sizeDelta = currentsize;

            }

            // Runs in the frame where IsDone turns true; the early return at the top blocks any
            // later call.
            if(IsDone)
            {
                SetDone();
            }
        }

        private void SetDone()
        {
            if(solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
