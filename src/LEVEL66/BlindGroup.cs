/*
 * Slides two blinds in from the sides while IsShowBlind is true and back out while it is false.
 * Initialize parks each blind one parent width from the centre and sets its target half a width
 * from the centre. Circle sets IsShowBlind through SolveData on fast swipes. When the right blind
 * reaches its target, the group stops moving and reports the clear.
 */
using UnityEngine;

namespace LEVEL66
{
    public class BlindGroup : MonoBehaviour
    {
        [SerializeField] private RectTransform leftBlind;
        [SerializeField] private RectTransform rightBlind;
        
        private SolveData solveData;
        private Vector2 leftOriginPos;
        private Vector2 rightOriginPos;
        private Vector2 leftTargetPos;
        private Vector2 rightTargetPos;
        
        [SerializeField] private float blindInSpeed = 4f;
        [SerializeField] private float blindOutSpeed = 0.5f;
        
        public bool IsShowBlind { get; set; }
        /// <summary>
        /// Once true, Update returns at once, so the blinds freeze and SetDone runs a single time.
        /// </summary>
        private bool IsDone { get; set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;

            if (leftBlind != null)
            {
                leftTargetPos = leftOriginPos = leftBlind.anchoredPosition;
                // A parent width of 1080 parks the left blind at x = -1080 with target -540, and
                // the right at 1080 with target 540.
                leftOriginPos.x = solveData.GetParentSize().x * -1f;
                leftTargetPos.x = (solveData.GetParentSize().x / 2f) * -1f;
                leftBlind.anchoredPosition = leftOriginPos;
            }
            if (rightBlind != null)
            {
                rightTargetPos = rightOriginPos = rightBlind.anchoredPosition;
                rightOriginPos.x = solveData.GetParentSize().x;
                rightTargetPos.x = (solveData.GetParentSize().x / 2f);
                rightBlind.anchoredPosition = rightOriginPos;
            }
        }

        private void Update()
        {
            if (IsDone)
                return;
            
            if (IsShowBlind)
            {
                // Steps move the world position while limits are checked in anchored position;
                // blindInSpeed and blindOutSpeed are world units per second.
                Vector3 speed = new Vector3(Time.deltaTime * blindInSpeed, 0f, 0f);
                
                if (leftBlind != null)
                {
                    leftBlind.position += speed;
                    if (leftBlind.anchoredPosition.x >= leftTargetPos.x)
                        leftBlind.anchoredPosition = leftTargetPos;
                }
                if (rightBlind != null)
                {
                    rightBlind.position -= speed;
                    // Only the right blind's arrival sets IsDone and ends the level.
                    if (rightBlind.anchoredPosition.x <= rightTargetPos.x)
                    {
                        rightBlind.anchoredPosition = rightTargetPos;
                        IsDone = true;
                    }
                }
            }
            else
            {
                Vector3 speed = new Vector3(Time.deltaTime * blindOutSpeed, 0f, 0f);
                
                if (leftBlind != null)
                {
                    leftBlind.position -= speed;
                    if (leftBlind.anchoredPosition.x <= leftOriginPos.x)
                        leftBlind.anchoredPosition = leftOriginPos;
                }
                if (rightBlind != null)
                {
                    rightBlind.position += speed;
                    if (rightBlind.anchoredPosition.x >= rightOriginPos.x)
                        rightBlind.anchoredPosition = rightOriginPos;
                }
            }
            if (IsDone)
                SetDone();
        }

        private void SetDone()
        {
            if (solveData != null)
                solveData.ClearEvent();
        }
    }
}
