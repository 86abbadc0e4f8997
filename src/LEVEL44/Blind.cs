/*
 * Grows a square blind until its side equals the diagonal of the given parent size, then reports
 * the clear. ShowBlind activates it, and one second later GrowBlind lets Update add growSpeed
 * units per second to both sides of sizeDelta.
 */
using UnityEngine;

namespace LEVEL44
{
    public class Blind : MonoBehaviour
    {
        [SerializeField] private float growSpeed = 500f;
        private SolveData solveData;

        private RectTransform rect;

        private float targetGrowSize;
        private bool isGrow;

        public void Initialize(SolveData solve, Vector2 parentsize)
        {
            solveData = solve;

            rect = this.GetComponent<RectTransform>();
            // Example: a 1080 by 1920 parent gives sqrt(1080² + 1920²), about 2203, which is
            // reached from size zero in about 4.4 seconds at 500 per second.
            targetGrowSize = Mathf.Sqrt(parentsize.x * parentsize.x + parentsize.y * parentsize.y);
            
        }

        void Update()
        {
            if(isGrow == false)
            {
                return;
            }

            if(rect != null)
            {
                Vector2 size = rect.sizeDelta;
                float addSize = Time.deltaTime * growSpeed;
                size.x += addSize;
                size.y += addSize;

                bool isComplete = false;

                // Only the width is compared; both sides are clamped together, and isGrow is
                // cleared so that ClearLevel is called once.
                if(size.x >= targetGrowSize)
                {
                    size.x = size.y = targetGrowSize;
                    isComplete = true;
                }

                rect.sizeDelta = size;

                if(isComplete)
                {
                    isGrow = false;

                    if(solveData != null)
                    {
                        solveData.ClearLevel();
                    }
                }
            }
        }

        public void ShowBlind()
        {
            this.gameObject.SetActive(true);
            Invoke("GrowBlind", 1);
        }

        private void GrowBlind()
        {
            isGrow = true;
        }
    }
}
