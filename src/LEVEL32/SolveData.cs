/*
 * Wires the clock hands and the two blinds to this object and to the level's MainLogic, and guards
 * blind progress. ClockHands asks it to move the top or bottom blind and learns from the return
 * value whether the move was accepted. ClearLevel hides the clock and passes completion to
 * MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL32
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField]
        private GameObject clock;
        [SerializeField]
        private ClockHands clockHands;
        [SerializeField]
        private Blind blindTop;
        [SerializeField]
        private Blind blindBottom;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(clockHands != null)
            {
                clockHands.Initialize(this);
            }

            if(blindTop != null)
            {
                blindTop.Initialize(this);
            }

            if(blindBottom != null)
            {
                blindBottom.Initialize(this);
            }
        }

        public bool UpdateTopBlind(int step)
        {
            if (blindTop != null)
            {
                // Only a move of exactly one step is accepted. With current step 2, steps 1 and 3
                // pass, while 2 and 4 return false and change nothing. With no blind assigned,
                // every step is reported as accepted; the bottom blind below follows the same
                // rule.
                if (step != (blindTop.CurrentStep + 1)
                && step != (blindTop.CurrentStep - 1))
                {
                    return false;
                }

                blindTop.UpdateStep(step);
            }

            return true;
        }

        public bool UpdateBottomBlind(int step)
        {
            if(blindBottom != null)
            {
                if (step != (blindBottom.CurrentStep + 1)
                && step != (blindBottom.CurrentStep - 1))
                {
                    return false;
                }

                blindBottom.UpdateStep(step);
            }

            return true;
        }

        public void ClearLevel()
        {
            if(clock != null)
            {
                clock.gameObject.SetActive(false);
            }

            if(clockHands != null)
            {
                clockHands.gameObject.SetActive(false);
            }

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width and height come from separate guide rects, and both must be assigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
