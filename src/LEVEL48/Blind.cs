/*
 * A panel that slides in from the left as rotation accumulates. Initialize keeps the designed
 * anchored position as targetPos and moves the panel one parent width to the left.
 */
using UnityEngine;

namespace LEVEL48
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;

        private Vector2 originPos;
        private Vector2 targetPos;

        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if (rect != null)
            {
                targetPos = rect.anchoredPosition;
                originPos.x = solveData.GetParentSize().x * -1f;
                originPos.y = targetPos.y;
                rect.anchoredPosition = originPos;
            }
        }

        public void UpdatePos(float angle)
        {
            if (rect != null)
            {
                Vector2 pos = originPos;
                // For a negative originPos.x this equals originPos.x plus angle: with a parent
                // width of 1000 and targetPos.x 0, angle 400 gives -600, a negative angle clamps
                // to -1000, and 1200 clamps to the target and sets IsDone.
                pos.x = (Mathf.Abs(originPos.x) - angle) * -1f;

                if (pos.x <= originPos.x)
                {
                    pos = originPos;
                }

                if (pos.x >= targetPos.x)
                {
                    pos = targetPos;
                    IsDone = true;
                }
                else
                {
                    IsDone = false;
                }

                rect.anchoredPosition = pos;
            }
        }

        public void ResetBlindPos()
        {
            if (rect != null)
            {
                rect.anchoredPosition = originPos;
            }
        }
    }
}
