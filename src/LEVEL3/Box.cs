/*
 * Implements a grid box toggled by clicks. Selecting flashes white to blue over one second, and
 * unselecting fades to grey over 0.3 seconds. Once either tween completes, it asks BoxGroup to
 * check success. After success, clicks are ignored; selected boxes turn white to red and the
 * others fade out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DG.Tweening;

namespace LEVEL3
{
    public class Box : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Grid coordinate compared against BoxGroup's clear slots.
        /// </summary>
        public Vector2 Slot { get { return slot; } }
        public bool IsSelected { get; private set; }

        /// <summary>
        /// Set by Success; blocks further clicks.
        /// </summary>
        private bool IsSuccess { get; set; }

        [SerializeField] private Vector2 slot;

        private BoxGroup boxGroup;

        private Image image;

        public void Initialize(BoxGroup group)
        {
            boxGroup = group;

            image = GetComponent<Image>();
        }

        private void SelectBox()
        {
            // IsSelected changes at once, but the success check waits for the tween to finish.
            IsSelected = true;

            // Killing the running tween also drops its pending SelectDone callback, so only the
            // newest toggle triggers a check. The color restarts from white so the blue fade
            // always lasts the full second.
            if (image != null)
            {
                // Init
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;

                image.DOColor(ColorController.Instance.COLOR_BLUE, 1f).OnComplete(SelectDone);
            }
        }

        private void UnSelectBox()
        {
            IsSelected = false;

            if (image != null)
            {
                // Init
                image.DOKill();

                // Starts from the current color, so an interrupted blue fade goes straight to
                // grey.
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.3f).OnComplete(SelectDone);
            }
        }

        private void SelectDone()
        {
            // Check Success
            if (boxGroup != null)
                boxGroup.CheckSuccess();
        }

        public void Success()
        {
            IsSuccess = true;

            if (image != null)
            {
                // Init
                image.DOKill();

                // Selected -> Show
                if (IsSelected)
                {
                    image.color = ColorController.Instance.COLOR_WHITE;
                    image.DOColor(ColorController.Instance.COLOR_RED, 1f);
                }
                // Show and Disapper
                else
                {
                    // Fades alpha to zero over half a second; the box stays active.
                    image.DOFade(0f, 0.5f);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsSuccess)
                return;

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);

            if (IsSelected)
                UnSelectBox();
            else
                SelectBox();
        }
    }

}
