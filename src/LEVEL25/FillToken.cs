/*
 * Draws the background strip that grows sideways as the player drags a token, and finishes the
 * level when it is full. Initialize sizes it from the guide width and 1.5 times the per-bar
 * height. UpdateScale accumulates x scale. ResetScale and SnapPos let SolveData empty it and move
 * it to a token's height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL25
{
    public class FillToken : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        public void Initialize(SolveData solve, Vector2 size)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            // Height is 1.5 times the per-bar size that SolveData computed.
            if (rect != null)
                rect.sizeDelta = new Vector2(size.x, size.y * 1.5f);
        }

        public void UpdateScale(float offset)
        {
            if (rect != null)
            {
                Vector3 scale = rect.localScale;

                scale.x += offset;

                // limit animation to change the complete level
                bool ischanged = false;
                
                // Example: an x scale of 0.98 plus 0.05 gives 1.03. The y scale is set to 1 and
                // ClearLevel is called, and x is left at 1.03.
                if (scale.x <= 0.0f)
                    scale.x = 0.0f;

                if (scale.x >= 1.0f)
                {
                    scale.y = 1.0f;
                    ischanged = true;
                }

                rect.localScale = scale;

                if (ischanged)
                {
                    // SolveData.ClearLevel sets IsCleared, after which further scale updates are
                    // ignored.
                    if (solveData != null)
                        solveData.ClearLevel();
                }
            }
        }

        public void ResetScale()
        {
            if (rect != null)
            {
                Vector3 scale = rect.localScale;

                // Only x is zeroed; the y scale keeps whatever value it had.
                scale.x = 0.0f;

                rect.localScale = scale;
            }
        }

        public void SnapPos(float pos)
        {
            if (rect != null)
            {
                Vector3 goal = rect.position;
                goal.y = pos;

                rect.position = goal;
            }
        }
    }
}
