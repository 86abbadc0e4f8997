/*
 * A clickable box in an ordering puzzle. A click hands the box to BoxGroup, which may select it
 * (flash white to red, marks white), reset it when the order is wrong (grey with red marks), or
 * clear it (flash white to blue) and later hide its marks. Once the box is cleared, clicks are
 * ignored.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL33
{
    public class Box : MonoBehaviour, IPointerClickHandler
    {
        public int BoxIndex;

        public bool IsSelected { get; private set; }
        private bool IsDone { get; set; }

        private BoxGroup boxGroup;
        private Image image;
        private Image[] markList;

        public void Initialize(BoxGroup group)
        {
            boxGroup = group;

            image = GetComponent<Image>();
            // GetComponentsInChildren also returns the Image on this object, which is why each
            // loop over markList skips the entry equal to image.
            markList = GetComponentsInChildren<Image>();
        }

        public void SelectBox()
        {
            IsSelected = true;

            if (image != null)
            {
                // DOKill stops any color tween still running from an earlier select, reset or
                // clear, so it cannot overwrite the new flash.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            foreach (var mark in markList)
            {
                if (mark.Equals(image))
                {
                    continue;
                }

                mark.color = Color.white;
            }
        }

        public void ResetBox()
        {
            IsSelected = false;

            if (image != null)
            {
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.3f);
            }

            foreach (var mark in markList)
            {
                if (mark.Equals(image))
                {
                    continue;
                }

                mark.color = ColorController.Instance.COLOR_RED;
            }
        }

        public void ClearBox()
        {
            IsDone = true;

            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
        }

        public void ClearBoxDone()
        {
            foreach (var mark in markList)
            {
                if (mark.Equals(image))
                {
                    continue;
                }

                mark.gameObject.SetActive(false);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsDone)
            {
                return;
            }

            if (boxGroup != null)
            {
                // A box that is already selected is sent again and added twice. That breaks the 1,
                // 2, 3 order and resets the group once the count is full.
                boxGroup.SelectBox(this);
            }

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
    }
}
