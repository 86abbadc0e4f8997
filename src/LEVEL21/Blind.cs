/*
 * Moves a curtain vertically according to a state set from outside. SHOW lowers it toward its
 * authored position at showSpeed, HIDE raises it toward the start at hideSpeed, and NONE leaves it
 * in place. Initialize keeps the authored position as the target and starts the curtain at a y
 * equal to the parent height. Reaching the target marks the curtain done, stops its movement and
 * calls SolveData.ClearEvent.
 */
using UnityEngine;

namespace LEVEL21
{
    public class Blind : MonoBehaviour
    {
        private SolveData solveData;

        private RectTransform rect;

        /// <summary>
        /// originPos is the raised start and upper limit; targetPos is the lowered goal.
        /// </summary>
        private Vector2 originPos;
        private Vector2 targetPos;

        [SerializeField]
        private float showSpeed = 350;

        [SerializeField]
        private float hideSpeed = 150;

        public bool IsShow { get; set; }

        public bool IsDone { get; private set; }

        /// <summary>
        /// Set every frame by CircleMoving while the puzzle is running.
        /// </summary>
        public BLINDSTATE BlindState { get; set; }

        public void Initialize(SolveData solve)
        {
            this.solveData = solve;
            this.rect = this.GetComponent<RectTransform>();

            if (this.rect != null)
            {
                this.targetPos = this.rect.anchoredPosition;
                this.originPos = this.targetPos;
                this.originPos.y = this.solveData.GetParentSize().y;
                this.rect.anchoredPosition = this.originPos;
            }

            this.BlindState = BLINDSTATE.NONE;
        }

        private void Update()
        {
            // Nothing here clears IsDone, so after the first completion Update returns early and
            // ShowBlindDone is not called again.
            if (this.IsDone)
            {
                return;
            }

            if (this.rect != null)
            {
                var pos = this.rect.anchoredPosition;

                if (this.BlindState == BLINDSTATE.SHOW)
                {
                    // Example: with showSpeed 350 and a 1920-unit gap between start and target,
                    // about 5.5 seconds of SHOW are needed. HIDE at 150 climbs back at less than
                    // half that rate.
                    pos.y -= Time.deltaTime * this.showSpeed;
                }
                else if (this.BlindState == BLINDSTATE.HIDE)
                {
                    pos.y += Time.deltaTime * this.hideSpeed;
                }

                // Checked before the upper clamp, so reaching the target finishes the puzzle in
                // that same frame.
                if (pos.y <= this.targetPos.y)
                {
                    pos = this.targetPos;
                    this.IsDone = true;
                }

                // Keeps HIDE from lifting the curtain above its start.
                if (pos.y >= this.originPos.y)
                {
                    pos = this.originPos;
                }

                this.rect.anchoredPosition = pos;
            }

            if (this.IsDone)
            {
                this.ShowBlindDone();
            }
        }

        private void ShowBlindDone()
        {
            if (this.solveData != null)
            {
                this.solveData.ClearEvent();
            }
        }
    }
}
