/*
 * Resizes the goal rect every frame according to IsGrow, which Ball sets through SolveData. While
 * growing it widens at increaseSpeed until the width reaches the guide area's diagonal. The goal
 * then stays at that size and reports the clear. While shrinking it narrows at decreaseSpeed and
 * stops at its starting size.
 */
using UnityEngine;

namespace LEVEL65
{
    public class GoalGrow : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Vector2 originSize;
        private Vector2 targetSize;
        
        [SerializeField] private float increaseSpeed = 100f;
        [SerializeField] private float decreaseSpeed = 200f;
        
        public bool IsGrow { get; set; }

        public bool IsDone { get; private set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            
            if (rect != null)
            {
                originSize   = rect.sizeDelta;
                Vector2 size = solveData.GetParentSize();
                // The target side is the guide area's diagonal; for example 1080 by 1920 gives
                // about 2203.
                float result = Mathf.Sqrt((size.x * size.x) + (size.y * size.y));
                targetSize   = new Vector2(result, result);
            }
        }

        private void Update()
        {
            if (IsDone)
                return;
            
            if (rect != null)
            {
                Vector2 size = rect.sizeDelta;
                if (IsGrow)
                {
                    size.x += Time.deltaTime * increaseSpeed;
                    size.y += Time.deltaTime * increaseSpeed;
                    
                    // Both sides change by the same amount, so only width is compared, and any
                    // overshoot is clamped to the target.
                    if (size.x >= targetSize.x)
                    {
                        size = targetSize;
                        IsDone = true;
                    }
                }
                else
                {
                    size.x -= Time.deltaTime * decreaseSpeed;
                    size.y -= Time.deltaTime * decreaseSpeed;
                    
                    if (size.x <= originSize.x)
                        size = originSize;
                }
                
                rect.sizeDelta = size;
            }
            // From the next frame IsDone returns Update early, so SetDone and the clear run once.
            if (IsDone)
                SetDone();
        }

        private void SetDone()
        {
            if (solveData != null)
                solveData.ClearEvent();
        }
        
        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;
            return Vector3.zero;
        }
    }
}
