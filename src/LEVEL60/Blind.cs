/*
 * A sliding blind. Initialize parks it off screen, one full parent width from the centre, and sets
 * its goal at half that width. Each frame Update moves it toward the goal while IsGrow is set and
 * back toward the parked spot otherwise. SolveData sets IsGrow from the boxes' press state, and
 * once the goal is reached the blind locks in place.
 */
using UnityEngine;

namespace LEVEL60
{
    public class Blind : MonoBehaviour
    {
        public bool IsGrow { get; set; }
        public bool IsDone { get; private set; }
        
        private SolveData solveData;
        
        private RectTransform rect;
        
        private Vector2 originPos;
        private Vector2 targetPos;
        
        [SerializeField]
        private float blindSpeed = 100f; // 블라인드 속도
        
        bool isLeft;
        
        public void Initialize(SolveData solve, bool left)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            
            isLeft = left;
            
            if (rect != null)
            {
                // GetParentSize reads SolveData's guides, so both guides must be assigned before
                // this runs.
                var parentSize = solveData.GetParentSize();
                
                targetPos = originPos = rect.anchoredPosition;
                
                if (isLeft == true)
                {
                    // Example: with a parent width of 1080, the left blind starts at x -1080 and
                    // stops at -540, and the right blind mirrors this at 1080 and 540. Only x
                    // changes; y keeps its placed value.
                    targetPos.x = parentSize.x / 2f * -1f;
                    originPos.x = parentSize.x * -1f;
                }
                else
                {
                    targetPos.x = parentSize.x / 2f;
                    originPos.x = parentSize.x;
                }
                
                rect.anchoredPosition = originPos;
            }
        }
        
        void Update()
        {
            if (IsDone) return;
            
            if (rect != null)
            {
                var curpos = rect.anchoredPosition;
                
                if (isLeft == true)
                {
                    // left
                    if (IsGrow)
                    {
                        // Movement does not depend on frame rate: at speed 100, covering the 540
                        // units in the example takes 5.4 seconds of continuous holding.
                        curpos.x += Time.deltaTime * blindSpeed;
                    }
                    else
                    {
                        curpos.x -= Time.deltaTime * blindSpeed;
                    }
                    
                    // Reaching the goal sets IsDone, which makes Update return at once from then
                    // on.
                    if (curpos.x >= targetPos.x)
                    {
                        curpos = targetPos;
                        IsDone = true;
                    }
                    
                    // Keeps a retreating blind from moving past its parked spot.
                    if (curpos.x <= originPos.x)
                    {
                        curpos = originPos;
                    }
                }
                else
                {
                    // right
                    if (IsGrow)
                    {
                        curpos.x -= Time.deltaTime * blindSpeed;
                    }
                    else
                    {
                        curpos.x += Time.deltaTime * blindSpeed;
                    }

                    if (curpos.x <= targetPos.x)
                    {
                        curpos = targetPos;
                        IsDone = true;
                    }
                    
                    if (curpos.x >= originPos.x)
                    {
                        curpos = originPos;
                    }
                }

                rect.anchoredPosition = curpos;
            }
        }
    }
}
