/*
 * Links MainLogic and MainIcon. Initialize stores the logic and initializes the icon, and
 * PreClearEvent starts the icon's success animation and plays the clear sound. ClearLevel, which
 * the icon calls when its animation ends, forwards to MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL14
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
        private MainIcon mainIcon;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (mainIcon != null)
            {
                mainIcon.Initialize(this);
            }
        }

        public void PreClearEvent()
        {
            if (mainIcon != null)
            {
                mainIcon.Success();
            }
            PlaySceneController.Instance.ClearSound();
        }
        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize()
        {
            // Width comes from one guide and height from the other, so both serialized guides must
            // be assigned or this throws.
            return new Vector2(
                guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
