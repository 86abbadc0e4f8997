/*
 * Scales a blind up evenly once IsSpawn is set, adding blindSpeed to the x and y scale each second
 * until it reaches 5. It then clamps to (5, 5, 1), clears IsSpawn and reports the clear to
 * SolveData once. Initialize must run first. Example: from scale 1 at 10 per second, the growth
 * takes 0.4 seconds.
 */
using UnityEngine;

namespace LEVEL46
{
    public class CompleteBlind : MonoBehaviour
    {
        public bool IsSpawn { get; set; }
        [SerializeField] private float blindSpeed = 10f;
        private SolveData solveData;

        private RectTransform rect;
        private Vector3 targetScale;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = this.GetComponent<RectTransform>();
            targetScale = new Vector3(5, 5, 1);
        }

        void Update()
        {
            if(IsSpawn == false)
            {
                return;
            }

            if(rect != null)
            {
                Vector3 scale = rect.localScale;
                scale.x += Time.deltaTime * blindSpeed;
                scale.y = scale.x;

                rect.localScale = scale;

                if(rect.localScale.x >= targetScale.x)
                {
                    rect.localScale = targetScale;

                    IsSpawn = false;

                    if(solveData != null)
                    {
                        solveData.ClearLevel();
                    }
                }
            }
        }
    }
}
