/*
 * Collects every child ClockBase at Initialize and reports the solve to SolveData once each base
 * holds its matching clock. ClearEvent then locks each clock to its base and slides the whole
 * group to anchored position zero.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL78
{
    public class ClockBaseGroup : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private ClockBase[] clockBaseList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            // Bases are gathered only here, so bases added later are never checked.
            clockBaseList = GetComponentsInChildren<ClockBase>();
            foreach(ClockBase clkBase in clockBaseList){
                clkBase.Initialize(this);
            }
        }

        public void CheckClear()
        {
            if(IsClear() && solveData != null){
                solveData.ClearEvent();
            }
        }

        private bool IsClear()
        {
            // An empty base list counts as solved.
            foreach(ClockBase clk in clockBaseList){
                if(!clk.IsSameClock()){
                    return false;
                }
            }
            return true;
        }

        public void ClearEvent()
        {
            foreach(ClockBase clk in clockBaseList){
                clk.ClearEvent();
            }

            if(rect != null){
                rect.DOKill();
                // After a 0.2 second delay the group moves to anchored (0, 0) over 0.5 seconds
                // with an overshooting ease.
                rect.DOAnchorPos(Vector2.zero, 0.5f).SetDelay(0.2f).SetEase(Ease.OutBack);
            }
        }

        
    }
}
