/*
 * Initialize must run first: it takes the placed position as the target and lifts the cover. Each
 * later UpdatePos call, while IsAllowMove is set, lowers it by moveSpeed times the frame time, and
 * ResetData lifts it back.
 */
using UnityEngine;

namespace LEVEL39
{
    /// <summary>
    /// Cover that waits one guide height above its placed position and, once allowed, slides down
    /// onto it; arriving there clears the level.
    /// </summary>
    public class Blind : MonoBehaviour
    {
        [SerializeField] private float moveSpeed = 1000.0f;

        private SolveData solveData;
        private RectTransform rect;

        private Vector2 originPos;
        private Vector2 targetPos;

        public bool IsAllowMove { get; set; }

        public void Initialize(SolveData solve, float guideHeight)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if (rect != null)
            {
                targetPos = rect.anchoredPosition;
                originPos = targetPos;
                // Placed at y 0 with guideHeight 300, it waits at y 300 and, at 1000 a second,
                // lands in 0.3 s.
                originPos.y += guideHeight;
                rect.anchoredPosition = originPos;
            }
        }

        public void UpdatePos()
        {
            if (false == IsAllowMove || rect == null) return;

            Vector2 pos = rect.anchoredPosition;
            pos.y = Mathf.MoveTowards(pos.y, targetPos.y, moveSpeed * Time.deltaTime);
            rect.anchoredPosition = pos;

            // MoveTowards stops exactly on the target, so this test holds once and ClearLevel runs
            // once.
            if (pos.y == targetPos.y)
            {
                IsAllowMove = false;

                if (solveData != null)
                {
                    solveData.ClearLevel();
                }
            }
        }

        public void ResetData()
        {
            IsAllowMove = false;

            if (rect != null)
            {
                rect.anchoredPosition = originPos;
            }
        }
    }
}
