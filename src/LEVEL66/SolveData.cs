/*
 * Connects the level-66 parts. Initialize gives the circle the bar group's width as its slide
 * range and sets up the blinds. Circle toggles the blinds through ShowBlind, and BlindGroup calls
 * ClearEvent to pass the clear to MainLogic. GetParentSize supplies the guide size that places the
 * blinds.
 */
using UnityEngine;

namespace LEVEL66
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]")]
        [SerializeField] private RectTransform barGroup;
        [SerializeField] private BlindGroup blindGroup;
        [SerializeField] private Circle circle;
        
        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (circle != null)
                circle.Initialize(this, barGroup.sizeDelta.x);
            if (blindGroup != null)
                blindGroup.Initialize(this);
        }

        public void ShowBlind(bool value)
        {
            if (blindGroup != null)
                blindGroup.IsShowBlind = value;
        }

        public void ClearEvent()
        {
            if (levelData != null)
                levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
