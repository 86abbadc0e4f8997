/*
 * Drives two vertical lines that the player first pushes together and then drags as a pair. Each
 * line's x is set from the parent width in Initialize. Before the collapse, a drag moves one line
 * within its own range. Releasing the right line exactly on its target while SolveData is at step
 * 1 calls SuccessCollapse, which sets IsCollapseDone on both lines. After that, only drags on the
 * left line move anything, through SolveData.UpdateLinePos, which mirrors the offset onto the
 * right line.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL67
{
    public class DragLine : MonoBehaviour,
        IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        public bool IsCollapseDone { get; set; }
        public bool IsSelected { get; private set; }
        private RectTransform rect;
        private bool isLeftLine;

        private Vector2 targetPos;
        private Vector2 originPos;
        private Vector2 prevTouchPos;

        public void Initialize(SolveData solve, bool isleft)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            isLeftLine = isleft;
            if (rect != null)
            {
                targetPos = originPos = rect.anchoredPosition;
                Vector2 parentSize = solveData.GetParentSize();
                if (isLeftLine)
                {
                    // For the left line, start and target are both minus half the parent width, so
                    // step 1 clamps it in place. For example, a width of 1000 gives -500 for both.
                    targetPos.x = originPos.x = parentSize.x / 2f * -1f;
                }
                else
                {
                    // For the right line, the target is half the width and the start is 0.9 of it,
                    // for example 500 and 900 for a width of 1000. In step 1 it slides only
                    // between those two values.
                    targetPos.x = parentSize.x / 2f;
                    originPos.x = parentSize.x * 0.9f;
                }
                rect.anchoredPosition = originPos;
            }
        }

        public void UpdateStep1Pos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, 0, 0);
                // The world-space offset moves the line, then each branch clamps the anchored x to
                // the span between origin and target on that line's own side.
                rect.position += offsetPos;

                if (isLeftLine)
                {
                    if (rect.anchoredPosition.x >= targetPos.x)
                    {
                        rect.anchoredPosition = targetPos;
                    }
                    if (rect.anchoredPosition.x <= originPos.x)
                    {
                        rect.anchoredPosition = originPos;
                    }
                }
                else
                {
                    if (rect.anchoredPosition.x <= targetPos.x)
                    {
                        rect.anchoredPosition = targetPos;
                    }
                    if (rect.anchoredPosition.x >= originPos.x)
                    {
                        rect.anchoredPosition = originPos;
                    }
                }
            }
        }

        public void UpdateStep2Pos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, 0, 0);
                rect.position += offsetPos;

                // In step 2 only the target side is clamped, so a line cannot pass its target
                // toward the centre.
                if (isLeftLine)
                {
                    if (rect.anchoredPosition.x >= targetPos.x)
                    {
                        rect.anchoredPosition = targetPos;
                    }
                }
                else
                {
                    if (rect.anchoredPosition.x <= targetPos.x)
                    {
                        rect.anchoredPosition = targetPos;
                    }
                }

            }
        }

        private bool IsCollapsed()
        {
            if (isLeftLine) { return false; }

            if (rect != null)
            {
                // This is an exact vector comparison, so it is reliably true when a clamp has
                // assigned targetPos.
                if (rect.anchoredPosition.Equals(targetPos))
                {
                    return true;
                }
            }
            return false;
        }
        #region Drag Event 

        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;
            // Stores the world point of the press so that OnDrag can compute a delta from it.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;
            // The collapse is reported only while CurrentStep is still 1 and IsCollapseDone is
            // unset. Because IsCollapsed returns false for the left line, only the right line can
            // report it.
            if (IsCollapsed() && !IsCollapseDone)
            {
                if (solveData && solveData.CurrentStep == 1)
                {
                    solveData.SuccessCollapse();
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 offsetPos = ((Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos);
            if (!IsCollapseDone)
            {
                UpdateStep1Pos(offsetPos);
            }
            else if (isLeftLine)
            {
                if (solveData && solveData.IsPossibleDragLines())
                {
                    solveData.UpdateLinePos(offsetPos);
                }
            }           
            // Updating the previous point makes each next offset incremental rather than measured
            // from the press.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
