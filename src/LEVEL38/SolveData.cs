/*
 * Connects level 38's hold button to its meter. Initialize hands this object to both parts.
 * PushedButton and PullButton set the meter's growth direction, and ClearLevel forwards the
 * meter's completion to MainLogic.
 */
using UnityEngine;

namespace LEVEL38
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private MeterButton meterButton;
        [SerializeField] private Meter meterGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(meterButton != null)
            {
                meterButton.Initialize(this);
            }

            if(meterGroup != null)
            {
                meterGroup.Initialize(this);
            }
        }

        /// <summary>
        /// Called every frame while the button is held past its delay; it sets the same flag each
        /// time.
        /// </summary>
        public void PushedButton()
        {
            if(meterGroup != null)
            {
                meterGroup.IsGrowMeter = true;
            }
        }

        public void PullButton()
        {
            if(meterGroup != null)
            {
                meterGroup.IsGrowMeter = false;
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Width comes from guideWidth and height from guideHeight; both must be assigned or this
        /// throws.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
