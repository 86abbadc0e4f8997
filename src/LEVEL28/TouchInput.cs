/*
 * Turns player input into resize amounts for SolveData: on touch devices a two-finger pinch,
 * otherwise a horizontal mouse drag. It also asks SolveData to check for the clear when input
 * ends, meaning on every frame with fewer than two touches or on mouse release.
 */
using UnityEngine;

namespace LEVEL28
{
    public class TouchInput : MonoBehaviour
    {
    #region Private Variables

        private SolveData solveData;
        private Vector2 prevMousePos;
        private bool isMouseClicked;

        #endregion
        #region Initialization

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            prevMousePos = Vector2.zero;
        }

        #endregion
        #region Monobehaviour Functions

        private void Update()
        {
            if (Input.touchSupported)
            {
                UpdateTouchEvent();
            }
            else
            {
                UpdateMouseEvent();
            }
        }

        #endregion
        #region Logic Function

        private void UpdateTouchEvent()
        {
            if (Input.touchCount < 2)
            {
                if (solveData != null)
                {
                    solveData.CheckClear();
                }
            }
            else if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Previous finger positions are rebuilt from this frame's movement, so the offset
                // is the change in finger distance during this frame. Example: fingers 300 apart
                // last frame and 360 apart now give +60, which grows the circle; pinching in gives
                // a negative offset.
                Vector2 prevTouchZero = touchZero.position - touchZero.deltaPosition;
                Vector2 prevTouchOne = touchOne.position - touchOne.deltaPosition;

                float prevMagnitude = (prevTouchZero - prevTouchOne).magnitude;
                float currentMagnitude = (touchZero.position - touchOne.position).magnitude;
                float difference = prevMagnitude - currentMagnitude;

                if (solveData != null)
                {
                    solveData.UpdateCircle(difference * -1f);
                }
            }
        }

        private void UpdateMouseEvent()
        {
            if (Input.GetMouseButtonDown(0))
            {
                isMouseClicked = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isMouseClicked = false;
                prevMousePos = Vector2.zero;

                if (solveData != null)
                {
                    solveData.CheckClear();
                }
            }
            else if (isMouseClicked)
            {
                // Vector2.zero marks that no previous position is stored: the first drag frame
                // only records the position, and release clears it again.
                if (prevMousePos.Equals(Vector2.zero))
                {
                    prevMousePos = Input.mousePosition;
                    return;
                }
                // Only horizontal movement counts; dragging right grows the circle and dragging
                // left shrinks it.
                float difference = Input.mousePosition.x - prevMousePos.x;

                if (solveData != null)
                {
                    solveData.UpdateCircle(difference);
                }
                prevMousePos = Input.mousePosition;
            }
        }

        #endregion
    }
}
