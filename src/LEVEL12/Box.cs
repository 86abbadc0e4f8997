/*
 * A box the player toggles while hunting for the wrong-slot boxes. A click either selects it,
 * tweening its color from white to yellow, or unselects it, tweening to grey. Only when that tween
 * ends does the box ask BoxGroup to check the selection. The group then hides the box, schedules
 * its Success by its group index, or resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL12
{
    public class Box : MonoBehaviour, IPointerClickHandler
    {
        private BoxGroup boxGroup;
        private Image image;
        private Image[] innerImages;

        public bool IsWrongSlot = false;
        public bool IsSelected { get; private set; }
        private bool IsSuccess { get; set; }

        /// <summary>
        /// Delay index read by BoxGroup: each step delays the success tint by 0.5 seconds.
        /// </summary>
        public int BoxGroup = 0;
        public void Initialize(BoxGroup group)
        {
            boxGroup = group;
            image = GetComponent<Image>();
            innerImages = GetComponentsInChildren<Image>();
        }

        private void SelectBox()
        {
            IsSelected = true;
            if (image != null)
            {
                // DOKill stops the running color tween without completing it, so a stale tween's
                // OnComplete does not fire.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 1).OnComplete(SelectDone);
            }
        }

        private void UnSelectBox()
        {
            IsSelected = false;
            if (image != null)
            {
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.3f).OnComplete(SelectDone);
            }
        }

        private void SelectDone()
        {
            if (boxGroup != null) boxGroup.CheckSuccess();
        }

        public void Success(float delay)
        {
            // Set right away, so clicks are blocked during the delay before the tint starts.
            IsSuccess = true;
            Invoke( nameof(SuccessEvent) , delay);
        }
        private void SuccessEvent()
        {
            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
        }

        public void HideBox()
        {
            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_RED;
                image.DOFade(0, 0.5f);
                // Inner images fade over 1 second, twice as long as the box itself.
                foreach (Image inner in innerImages)
                {
                    if (inner.Equals(image)) continue;
                    inner.DOFade(0, 1f);
                }
            }
        }

        public void ResetBox()
        {
            IsSuccess = false;
            // Unselecting runs the grey tween, and when it ends CheckSuccess is called again.
            UnSelectBox();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsSuccess) return;
            // Once as many boxes are selected as there are wrong-slot boxes, clicks on every box
            // are ignored, including clicks to unselect, until the group resets them.
            if (boxGroup && boxGroup.IsSelectDone()) return;
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
            if (IsSelected)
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
