/*
 * Coordinates the level in two phases. In the rotation phase it mirrors the big box's turns onto
 * the small box and compares the two snapped angles on each release. A match disables both
 * colliders and activates TouchEvent for the pinch phase, in which TouchEvent resizes the big box
 * and polls CheckMatchSize. The level clears once the big box is no wider than the small one; the
 * clear runs through BigBox.Success, back to ClearLevel and on to MainLogic.
 */
using UnityEngine;

namespace LEVEL59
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
        private BigBox bigBox;
        [SerializeField]
        private SmallBox smallBox;
        [SerializeField]
        private TouchEvent touchEvent;
        
        public bool IsClear { get; private set; }
        
        private MainLogic levelData; 
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            if (bigBox != null)
            {
                bigBox.Initialize(this);
            }

            if (smallBox != null)
            {
                smallBox.Initialize(this);
            }
            
            if (touchEvent != null)
            {
                touchEvent.Initialize(this);
                // TouchEvent stays inactive until the angles match, so pinching has no effect
                // during the rotation phase.
                touchEvent.gameObject.SetActive(false);
            }
        }
        
        public void UpdateSmallBoxAngle(float angleoffset)
        {
            if (smallBox != null)
            {
                smallBox.UpdateAngle(angleoffset);
            }
        }
        
        public void UpdateSmallSnapAngle(float angle)
        {
            if (smallBox != null)
            {
                // The small box is snapped here, right after the big box, so both use their state
                // from the same release.
                var snapangle = smallBox.UpdateSnapAngle();

                // Both snapped results are the literals 0 or 45, so a big box at 47 and a small
                // box at 312 both give 45 and match.
                if (angle == snapangle)
                {
                    // 정렬 완료.
                    SuccessBeginStep();
                }
            }
        }
        
        /// <summary>
        /// Locks rotation by turning off both colliders, then starts the pinch phase.
        /// </summary>
        private void SuccessBeginStep()
        {
            if (bigBox != null)
            {
                bigBox.DisableCollider();
            }

            if (smallBox != null)
            {
                smallBox.DisableCollider();
            }
            
            if (touchEvent != null)
            {
                touchEvent.gameObject.SetActive(true);
            }
        }
        
        public void UpdateBoxSize(float offset)
        {
            if (bigBox != null)
            {
                bigBox.UpdateBoxSize(offset);
            }
        }
        
        public void CheckMatchSize()
        {
            if (bigBox && smallBox)
            {
                var bigsizex = bigBox.GetSize().x;
                var smallsizex = smallBox.GetSize().x;

                // Comparing widths alone is enough, because UpdateBoxSize changes width and height
                // by the same amount.
                if (bigsizex <= smallsizex)
                {
                    // TouchEvent calls this every frame while fewer than two touches are down, so
                    // the clear fires on the first such frame after the big box is pinched to the
                    // small box's width or less.
                    ClearEvent();
                }
            }
        }
        
        private void ClearEvent()
        {
            IsClear = true;
            
            PlaySceneController.Instance.ClearSound();
            
            if (touchEvent != null)
            {
                // Deactivating TouchEvent stops its Update, so CheckMatchSize is not called again
                // after this clear.
                touchEvent.gameObject.SetActive(false);
            }
            
            if (bigBox && smallBox)
            {
                // The big box takes the small box's exact size before the success animation, so
                // any overshoot from the pinch disappears.
                bigBox.SnapSize(smallBox.GetSize());
                bigBox.Success();
                smallBox.gameObject.SetActive(false);
            }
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
            // Width comes from one guide and height from the other; neither guide is checked for
            // null.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
