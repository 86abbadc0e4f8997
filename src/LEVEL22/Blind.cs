/*
 * Shrinks a blind's vertical scale in three steps as its fill level rises from 0 to 3, easing
 * toward each target scale every frame. Fill changes come from BlindData. At level 3, once the
 * scale is close to zero, the blind marks itself done and asks BlindData whether the level is
 * cleared.
 */
using UnityEngine;

namespace LEVEL22
{
    public class Blind : MonoBehaviour
    {
        private BlindData blindData;

        public int FillLevel { get; private set; }

        public float FillSpeed { get; private set; }

        public bool IsDone { get; private set; }

        private RectTransform rect;

        /// <summary>
        /// A third of full height per fill level.
        /// </summary>
        private float gradePerScale;
        private Vector3 targetScale;

        private void Update()
        {
            // Lerp with t = deltaTime * FillSpeed closes a fraction of the gap each frame, about 8
            // percent at 60 fps with FillSpeed 5. The scale approaches the target without ever
            // exactly reaching it.
            this.rect.localScale = Vector3.Lerp(this.rect.localScale, this.targetScale, Time.deltaTime * this.FillSpeed);

            if (this.FillLevel == 3)
            {
                // The 0.01 threshold stands in for reaching zero, which the easing never quite
                // does. CheckClear runs on every frame this holds; MainLogic.ClearLevel acts only
                // the first time.
                if (this.rect.localScale.y <= 0.01f)
                {
                    this.IsDone = true;

                    if (this.blindData != null)
                    {
                        this.blindData.CheckClear();
                    }
                }
            }
        }

        public void Initialize(MainLogic logicdata, BlindData blinddata, float fillspeed)
        {
            this.blindData = blinddata;
            this.FillSpeed = fillspeed;

            this.rect = this.GetComponent<RectTransform>();
            this.gradePerScale = 0.33333334f;
            // The target starts at the authored scale, so nothing moves until the fill level
            // changes.
            this.targetScale = this.rect.localScale;
        }

        public void IncreaseFillLevel()
        {
            // Fill level stays within 0 to 3; extra increases or decreases are ignored.
            if (this.FillLevel == 3)
            {
                return;
            }

            this.FillLevel += 1;
            this.UpdateTargetScale();
        }

        public void DecreaseFillLevel()
        {
            if (this.FillLevel == 0)
            {
                return;
            }

            this.FillLevel -= 1;
            this.UpdateTargetScale();
        }

        private void UpdateTargetScale()
        {
            // Level 1 gives 2/3 and level 2 gives 1/3 of full height. The end cases are pinned to
            // exactly 1 and 0 so float rounding cannot leave them slightly off.
            var y = (3 - this.FillLevel) * this.gradePerScale;
            var scale = new Vector3(1, y, 1);

            if (this.FillLevel == 0)
            {
                scale.y = 1;
            }

            if (this.FillLevel == 3)
            {
                scale.y = 0;
            }

            this.targetScale = scale;
        }

        /// <summary>
        /// Sets the target back to full height; the blind eases back rather than jumping.
        /// </summary>
        public void ResetData()
        {
            this.FillLevel = 0;
            this.UpdateTargetScale();
        }
    }
}
