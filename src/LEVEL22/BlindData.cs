/*
 * Maps slide levels onto two blinds and decides when both are finished. UpdateBlind raises the top
 * blind on levels 1, 3 and 5, raises the bottom blind on levels 2, 4 and 6, and resets both for
 * any other value. Each blind calls CheckClear when it finishes. Once every assigned blind is
 * done, MainLogic.ClearLevel ends the level.
 */
using UnityEngine;

namespace LEVEL22
{
    public class BlindData : MonoBehaviour
    {
        [SerializeField]
        private Blind topBlind;

        [SerializeField]
        private Blind bottomBlind;

        /// <summary>
        /// Passed to each blind as its easing rate; larger values close the gap faster.
        /// </summary>
        [SerializeField]
        private float fillSpeed;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            this.levelData = logic;

            if (this.topBlind)
            {
                this.topBlind.Initialize(logic, this, this.fillSpeed);
            }

            if (this.bottomBlind)
            {
                this.bottomBlind.Initialize(logic, this, this.fillSpeed);
            }
        }

        public void UpdateBlind(int level)
        {
            // Example: levels 1 through 6 in order raise each blind three times, taking both to
            // fill level 3. A value of 0 or 7 sends both back to full height. Repeats also count,
            // so 1, 1, 1 alone fills the top blind.
            if (level == 2 || level == 4 || level == 6)
            {
                this.IncreaseBottomBlind();
            }
            else if (level == 1 || level == 3 || level == 5)
            {
                this.IncreaseTopBlind();
            }
            else
            {
                this.DecreaseTopBlind(true);
                this.DecreaseBottomBlind(true);
            }
        }

        public void CheckClear()
        {
            // A missing blind does not block the clear; only an assigned blind that is not yet
            // done does.
            var isclear = true;

            if (this.topBlind != null)
            {
                if (!this.topBlind.IsDone)
                {
                    isclear = false;
                }
            }

            if (this.bottomBlind != null)
            {
                if (!this.bottomBlind.IsDone)
                {
                    isclear = false;
                }
            }

            if (isclear && this.levelData != null)
            {
                this.levelData.ClearLevel();
            }
        }

        private void IncreaseBottomBlind()
        {
            if (this.bottomBlind != null)
            {
                this.bottomBlind.IncreaseFillLevel();
            }
        }

        /// <summary>
        /// With reset true, the fill level returns to 0 at once; with false, it drops by one step.
        /// </summary>
        private void DecreaseBottomBlind(bool reset)
        {
            if (this.bottomBlind != null)
            {
                if (reset)
                {
                    this.bottomBlind.ResetData();
                }
                else
                {
                    this.bottomBlind.DecreaseFillLevel();
                }
            }
        }

        private void IncreaseTopBlind()
        {
            if (this.topBlind != null)
            {
                this.topBlind.IncreaseFillLevel();
            }
        }

        private void DecreaseTopBlind(bool reset)
        {
            if (this.topBlind != null)
            {
                if (reset)
                {
                    this.topBlind.ResetData();
                }
                else
                {
                    this.topBlind.DecreaseFillLevel();
                }
            }
        }

        /// <summary>
        /// Both blinds return to fill level 0 and ease back to full height.
        /// </summary>
        public void ResetData()
        {
            if (this.topBlind != null)
            {
                this.topBlind.ResetData();
            }

            if (this.bottomBlind != null)
            {
                this.bottomBlind.ResetData();
            }
        }
    }
}
