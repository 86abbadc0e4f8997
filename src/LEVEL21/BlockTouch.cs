/*
 * Marks an area that, while pressed, has SolveData set both the isPushed and isTouchBlock flags on
 * the moving circle, and clears both flags on release. With isTouchBlock set, the circle raises
 * the curtain instead of lowering it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL21
{
    public class BlockTouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            this.solveData = solve;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (this.solveData != null)
            {
                this.solveData.UpdateCurtain(true);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (this.solveData != null)
            {
                this.solveData.UpdateCurtain(false);
            }
        }
    }
}
