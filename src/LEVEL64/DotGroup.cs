/*
 * Owns the Dot children. Initialize binds each dot to this group, CheckClear reports a solved
 * board to SolveData, and ClearEvent forwards the clear effect to each dot.
 */
using UnityEngine;

namespace LEVEL64
{
    public class DotGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Dot[] dotList;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            dotList = GetComponentsInChildren<Dot>();
            foreach (Dot dot in dotList)
                dot.Initialize(this);
        }

        public void CheckClear()
        {
            if (IsClear() && solveData != null)
                solveData.ClearLevel();
        }

        /// <summary>
        /// A needed dot left empty or an unneeded dot covered fails at once; with no dots the loop
        /// is skipped and the result is true.
        /// </summary>
        private bool IsClear()
        {
            foreach (Dot dot in dotList)
            {
                if (dot.IsNeedClear && dot.AttachedShape == null)
                    return false;
                
                if(!dot.IsNeedClear && dot.AttachedShape != null)
                    return false;
            }
            return true;
        }

        public void ClearEvent()
        {
            foreach (Dot dot in dotList)
                dot.ClearEvent();
        }
    }
}
