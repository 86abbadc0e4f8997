/*
 * Shows progress as an image fill that eases each frame toward CurrentStep divided by limitStep,
 * so step changes animate instead of jumping.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL32
{
    public class Blind : MonoBehaviour
    {
        private Image image;

        [SerializeField]
        private int limitStep = 6;

        public int CurrentStep { get; set; }
        private float TargetAmount { get; set; }

        public void Initialize(SolveData solve)
        {
            image = GetComponent<Image>();
            if (image != null)
            {
                image.fillAmount = 0f;
            }

            CurrentStep = 0;
        }

        public void UpdateStep(int step)
        {
            CurrentStep = step;
            // The cast to float comes before the division, so with the default limit of 6, step 3
            // gives 0.5 and not 0.
            TargetAmount = (float)CurrentStep / limitStep;
        }

        private void Update()
        {
            if (image != null)
            {
                // At 60 fps t is about 0.17, so each frame covers roughly a sixth of the remaining
                // gap.
                var amount = Mathf.Lerp(image.fillAmount, TargetAmount, Time.deltaTime * 10f);
                image.fillAmount = amount;
            }
        }
    }
}
