/*
 * A clickable cell in level 8. A click toggles selection: selecting flashes white and then fades
 * to yellow, unselecting fades to grey, and the end of either tween asks BoxGroup to judge the
 * selection. BoxGroup then hides the wrong boxes in red, gives the rest a staggered blue flash
 * through Success, or resets every box. Clicks stop once the box has succeeded, or once the group
 * already holds enough selections.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL8
{
    public class Box : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Set in the scene on the boxes the player is meant to select.
        /// </summary>
        public bool IsWrongSlot = false;
        /// <summary>
        /// Stagger index for the success flash: the delay is BoxGroup × 0.5 s, so group 2 turns
        /// blue 1 s after group 0.
        /// </summary>
        public int BoxGroup = 0;

        public bool IsSelected { get; private set; }
        private bool IsSuccess { get; set; }

        private BoxGroup boxGroup;
        private Image image;
        private Image[] innerImages;

        public void Initialize(BoxGroup group)
        {
            boxGroup = group;

            image = GetComponent<Image>();            
            // Includes this object's own Image, which HideBox skips by comparison.
            innerImages = GetComponentsInChildren<Image>();
        }

        private void SelectBox()
        {
            IsSelected = true;

            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                // IsSelected changes at once, so the group's count, and its click blocking, update
                // now; the judgment waits until this 1 s tween ends.
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 1f).OnComplete(SelectDone);
            }
        }

        private void UnSelectBox()
        {
            IsSelected = false;

            if(image != null)
            {
                image.DOKill();
                // ResetBox also ends up here, so a reset makes every box call CheckSuccess again
                // when its fade finishes.
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.3f).OnComplete(SelectDone);
            }
        }

        private void SelectDone()
        {
            if(boxGroup != null)
            {
                boxGroup.CheckSuccess();
            }
        }

        public void Success(float delay)
        {
            IsSuccess = true;
            // Invoke calls SuccessEvent by name after the group-based delay.
            Invoke("SuccessEvent", delay);
        }

        private void SuccessEvent()
        {
            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
        }

        public void HideBox()
        {
            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_RED;
                // The box fades out in 0.5 s and its child images in 1 s.
                image.DOFade(0f, 0.5f);

                foreach(Image innerImage in innerImages)
                {
                    if(innerImage.Equals(image))
                    {
                        continue;
                    }

                    innerImage.DOFade(0f, 1f);
                }
            }
        }

        public void ResetBox()
        {
            IsSuccess = false;
            UnSelectBox();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(IsSuccess)
            {
                return;
            }

            // Once selections reach the group's wrong-box count, every click is ignored, even one
            // that would unselect, until the boxes are reset.
            if(boxGroup && boxGroup.IsSelectDone())
            {
                return;
            }

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);

            if(IsSelected)
            {
                UnSelectBox();
            }
            else
            {
                SelectBox();
            }
        }
    }
}
