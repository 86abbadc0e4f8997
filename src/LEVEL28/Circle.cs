/*
 * A square circle that grows or shrinks with drag or pinch input until it reaches its target size,
 * at which point it reports itself done.
 */
using UnityEngine;

namespace LEVEL28
{
    public class Circle : MonoBehaviour
    {
        #region Public Variables

        public bool IsDone { get; private set; }

        #endregion
        #region Private Variables

        private RectTransform rect;
        private float targetSize;

        #endregion
        #region Initialization

        public void Initialize(SolveData solve, float targetsize)
        {
            rect = GetComponent<RectTransform>();
            targetSize = targetsize;
        }
        #endregion
        #region Logic Function

        public void UpdateSize(float offset)
        {
            if (rect != null)
            {
                // A third of the input is added to both sides, and the result is held to at least
                // 50 and at most targetSize. Example: a width of 200 with offset 30 gives 210;
                // offset -600 gives 0, which is raised to 50.
                offset /= 3;
                Vector2 size = rect.sizeDelta + new Vector2(offset, offset);
                if (size.x <= 50f)
                {
                    size = new Vector2(50f, 50f);
                }

                if (size.x >= targetSize)
                {
                    size = new Vector2(targetSize, targetSize);
                    IsDone = true;
                }
                else
                {
                    IsDone = false;
                }
                rect.sizeDelta = size;
            }
        }

        #endregion

    }
}
