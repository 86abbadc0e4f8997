/*
 * Moves a cover panel up from below the play area one frame at a time while IsShow is set, and
 * lets it sink back while IsShow is clear. SolveData calls ShowBlind every frame once the ball is
 * ready. When the panel reaches the position it was placed at in the scene, it locks there and
 * asks SolveData to clear the level.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL71
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Vector2 originPos;
        private Vector2 targetPos;
        [SerializeField]
        private float showSpeed = 600f;
        [SerializeField]
        private float hideSpeed = 100f;

        public bool IsShow { get; set; }
        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = gameObject.GetComponent<RectTransform>();
            if(rect != null)
            {
                targetPos = originPos = rect.anchoredPosition;
                // The start point is one full parent height below centre; targetPos keeps the
                // authored position as the goal.
                originPos.y = solveData.GetParentSize().y * -1;

                rect.anchoredPosition = originPos;
            }
        }

        public void ShowBlind()
        {
            if (IsDone) return;

            if (rect != null)
            {
                Vector2 moveTo = rect.anchoredPosition;
                if (IsShow)
                {
                    // Rises showSpeed units per second, so 600 at 60 fps is 10 per frame, while
                    // hiding sinks only hideSpeed (100) per second.
                    moveTo.y += Time.deltaTime * showSpeed;
                }
                else
                {
                    moveTo.y -= Time.deltaTime * hideSpeed;
                }

                if (moveTo.y >= targetPos.y)
                {
                    moveTo = targetPos;
                    // IsDone is only ever set true, so after this frame the early return keeps the
                    // panel fixed and ClearEvent fires from here once.
                    IsDone = true;
                }

                if (moveTo.y <= originPos.y)
                {
                    moveTo = originPos;
                }

                rect.anchoredPosition = moveTo;
            }

            if(IsDone && solveData != null)
            {
                solveData.ClearEvent();
            }
        }

        public void ResetBlind()
        {
            IsShow = false;

            if (rect != null)
            {
                rect.DOAnchorPos(originPos, 1f);
            }
        }
    }
}
