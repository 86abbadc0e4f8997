/*
 * Slides a cover sideways under drag offsets and locks it once it is released near where it was
 * placed in the editor. Initialize takes that placed position as the target and then moves the
 * cover to a left start point derived from the parent width. UpdatePos keeps drags between the
 * left and right limits. CheckDone snaps the cover to the target and reports the clear through
 * SolveData once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL67
{
    public class BasketCover : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        public bool IsDone { get; private set; }

        private Vector2 originPos;
        private Vector2 targetPos;
        private Vector2 maxPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                targetPos = originPos = maxPos = rect.anchoredPosition;
                // Worked example: with a 1000-wide parent and a 200-wide cover, originPos.x is
                // -(500 + 100) = -600 and maxPos.x is +600.
                originPos.x = (solveData.GetParentSize().x / 2f + rect.sizeDelta.x / 2f) * -1f;
                maxPos.x = (solveData.GetParentSize().x / 2f + rect.sizeDelta.x / 2f) * 1f;
                rect.anchoredPosition = originPos;
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if (IsDone) { return; }
            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, 0, 0);
                // The offset is in world units and is added to position, while the clamps below
                // compare anchoredPosition. Only x is used, so vertical drags do nothing.
                rect.position += offsetPos;
                if (rect.anchoredPosition.x <= originPos.x)
                {
                    rect.anchoredPosition = originPos;
                }
                if (rect.anchoredPosition.x >= maxPos.x)
                {
                    rect.anchoredPosition = maxPos;
                }
            }
        }

        public void CheckDone()
        {
            if (IsDone) { return; }
            if (rect != null)
            {
                // A release counts as done only within 10 units on either side of the target x.
                // IsDone then blocks further moves and repeated clear reports.
                if (rect.anchoredPosition.x > targetPos.x - 10.0f &&
                    rect.anchoredPosition.x < targetPos.x + 10.0f)
                {
                    rect.anchoredPosition = targetPos;
                    IsDone = true;
                    if (solveData != null)
                    {
                        solveData.ClearEvent();
                    }
                }
            }
        }
    }
}
