/*
 * Runs the order of the level. Four seconds after Initialize the goal mask opens. When it is open
 * the stars are shown. When every star is placed the mask becomes closable and the star group is
 * hidden. Closing the mask calls ClearEvent, which plays the mask's success tween and notifies
 * MainLogic. GetParentSize reads the two guide rects and is not null-checked.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL70
{
    public class SolveData : MonoBehaviour
    {
        #region <Size Guide>
        [Header("[Size Guides]")] 
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        #endregion
        
        #region <Data Fields>
        [Header("[Game Data]")] 
        [SerializeField] private GoalMask goalMask;
        [SerializeField] private StarGroup starGroup;

        private MainLogic levelData;
        #endregion

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (goalMask != null)
                goalMask.Initialize(this);
            
            if (starGroup != null)
                starGroup.Initialize(this);
            
            // Both children are initialized first, so the mask is parked and the stars are hidden
            // before the delayed opening.
            Invoke(nameof(OpenGoalMask), 4.0f);
        }

        private void OpenGoalMask()
        {
            if (goalMask != null)
                goalMask.ShowMask();
        }

        public void ShowStars()
        {
            if (starGroup != null)
                StartCoroutine(starGroup.ShowStars());
        }

        public void AllStarGroupDone()
        {
            if (goalMask != null)
                    goalMask.IsReadyClose = true;
            
            if (starGroup != null)
                starGroup.gameObject.SetActive(false);
        }

        public void ClearEvent()
        {
            // The success scale runs at the same time as MainLogic's one second delay before
            // LevelClear.
            if (goalMask != null)
                goalMask.Success();

            if (levelData != null)
                levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
