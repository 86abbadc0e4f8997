/*
 * Forwards each pointer press on this UI element to SolveData as a jump request and plays the
 * click sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL71
{
    public class TouchEvent : MonoBehaviour, IPointerDownHandler
    {
        private SolveData solveData;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if(solveData != null)
            {
                solveData.JumpBall();
            }

            // The sound plays on every press, even when the ball is not ready and ignores the
            // jump.
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
