/*
 * Runs while the pinch phase is active. With two touches it turns the change in finger spread into
 * a size change for the big box; otherwise it asks SolveData each frame whether the sizes now
 * match.
 */
using UnityEngine;

namespace LEVEL59
{
    public class TouchEvent : MonoBehaviour
    {
        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
        }
        
        private void Update()
        {
            // With zero or one touch, including mouse play, it only checks the match; with three
            // or more touches it does nothing.
            if (Input.touchCount < 2)
            {
                if (solveData != null)
                {
                    solveData.CheckMatchSize();
                }
            }
            else if (Input.touchCount == 2)
            {
                var touchzero = Input.GetTouch(0);
                var touchone = Input.GetTouch(1);
                
                // calculate vector for distance
                var touchzeroprevpos = touchzero.position - touchzero.deltaPosition;
                // The previous positions come from subtracting this frame's movement from the
                // current positions.
                var touchoneprevpos = touchone.position - touchone.deltaPosition;
                
                var prevdistance = (touchzeroprevpos - touchoneprevpos).magnitude;
                var currdistance = (touchzero.position - touchone.position).magnitude;
                
                var distancediff = prevdistance - currdistance;
                
                // update rect scale
                if (solveData != null)
                {
                    // Half the change in spread is added to each side. Fingers moving from 100 to
                    // 120 pixels apart give a difference of -20 and an offset of +10, so the box
                    // grows; pinching the fingers together shrinks it.
                    solveData.UpdateBoxSize(distancediff * 0.5f * -1f);
                }
            }
        }
    }
}
