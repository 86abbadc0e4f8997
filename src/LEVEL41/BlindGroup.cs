/*
 * Collects every Blind below this object, gives each one the parent size and starts them all
 * together with ShowBlinds. Each arrival is relayed to SolveData.CheckSuccessStep2, which then
 * calls IsAllDone to ask whether every blind has finished.
 */
using UnityEngine;

namespace LEVEL41
{
    public class BlindGroup : MonoBehaviour
    {
        private SolveData solveData = null;
        private Blind[] blindList = null;

        /***
         * Initialize Methods
         */
        public void Initialize(SolveData solve, Vector2 parentsize)
        {
            this.solveData = solve;

            blindList = GetComponentsInChildren<Blind>();

            foreach (Blind blind in blindList)
            {
                blind.Initialize(this, parentsize);
            }
        }

        public void ShowBlinds()
        {
            foreach (Blind blind in blindList)
            {
                blind.Show();
            }
        }

        public void ShowBlindDone()
        {
            if (null != solveData)
            {
                solveData.CheckSuccessStep2();
            }
        }

        /// <summary>
        /// With no Blind children, the loop has nothing to reject and the result is true.
        /// </summary>
        public bool IsAllDone()
        {
            foreach(Blind blind in blindList)
            {
                if(false == blind.IsDone)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
