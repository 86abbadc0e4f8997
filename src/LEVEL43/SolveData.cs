/*
 * Connects the left and right inputs of level 43 to the ShapeGroup and handles the level's visual
 * feedback. MatchLeft and MatchRight forward a direction only until the group is done.
 * FlashBackground fades the background from white to black on every reset and on the clear, and
 * ClearLevel also hides both buttons before notifying MainLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL43
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Nodes]")]
        [SerializeField] private ShapeGroup shapeGroup;
        [SerializeField] private Image backGround;
        [SerializeField] private GameObject leftButton;
        [SerializeField] private GameObject rightButton;

        private MainLogic levelData;
      
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(shapeGroup != null)
            {
                shapeGroup.Initialize(this);
            }
        }

        public void MatchLeft()
        {
            // Unity's bool conversion of shapeGroup is false when it is unassigned or destroyed.
            if(shapeGroup && shapeGroup.IsDone == false)
            {
                shapeGroup.MatchShape(DIRTYPE.LEFT);
            }
        }

        public void MatchRight()
        {
            if(shapeGroup && shapeGroup.IsDone == false)
            {
                shapeGroup.MatchShape(DIRTYPE.RIGHT);
            }
        }

        public void FlashBackground()
        {
            if(backGround != null)
            {
                backGround.DOKill();
                backGround.color = ColorController.Instance.COLOR_WHITE;
                backGround.DOColor(ColorController.Instance.COLOR_BLACK, 1);
            }
        }

        public void ClearLevel()
        {
            FlashBackground();

            // Hiding the buttons stops further presses once the level is cleared.
            if(leftButton != null)
            {
                leftButton.SetActive(false);
            }

            if(rightButton != null)
            {
                rightButton.SetActive(false);
            }

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Combines the width of one guide with the height of the other; both guides must be
            // assigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
