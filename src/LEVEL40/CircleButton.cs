/*
 * One numbered circle of the LEVEL40 puzzle. OnPointerClick plays the click sound and hands the
 * circle to ButtonGroup.SelectButton, which drives the state changes here through UsedButton,
 * ResetButton, UpdateNumber and Success. Colours are DOTween fades on the Image, each started
 * after DOKill so that a new fade replaces any one still running.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL40
{
    public class CircleButton : MonoBehaviour, IPointerClickHandler
    {
        private ButtonGroup buttonGroup = null;
        private Image image = null;
        private Text innerText = null;

        public int Number { get; set; }
        /// <summary>
        /// Counts presses since the last reset; for the root, this is the count IsClearLevel
        /// compares with the number of buttons.
        /// </summary>
        public int PushCount { get; private set; }

        public bool IsSelected { get; set; }
        public bool IsRootCircle { get; set; }

        public int CurrentNumber { get; private set; }

        /***
         * Initialize Methods
         */
        public void Initialize(ButtonGroup group)
        {
            buttonGroup = group;
            image = GetComponent<Image>();
            innerText = GetComponentInChildren<Text>();
        }

        public void UpdateNumber(int number, bool mixing = false)
        {
            Number = number;

            // With mixing set, only Number changes and the label keeps its old text; ResetButton
            // uses this to zero the value before ButtonGroup assigns and displays a new one.
            if (true == mixing) return;

            if(null != innerText)
            {
                innerText.text = Number.ToString();
            }            
        }

        private void SelectButton()
        {
            if (null != buttonGroup)
            {
                buttonGroup.SelectButton(this);
            }
        }

        public void UsedButton()
        {
            IsSelected = true;
            PushCount++;

            if(true == IsRootCircle)
            {
                CurrentNumber++;
            }

            if (null != image)
            {
                image.DOKill();

                // Snaps to white first, so each press shows as a flash that then fades to red over
                // 0.5 seconds.
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 0.5f);
            }
        }

        public void ResetButton(bool isforce = false)
        {
            IsSelected = false;
            PushCount = 0;
            UpdateNumber(0, true);

            if (null != image)
            {
                // A forced reset, which ButtonGroup requests when the level initializes, sets grey
                // at once; otherwise the button flashes white and fades to grey over one second.
                if (true == isforce)
                {
                    image.color = ColorController.Instance.COLOR_GREY;
                }
                else
                {
                    image.DOKill();

                    image.color = ColorController.Instance.COLOR_WHITE;
                    image.DOColor(ColorController.Instance.COLOR_GREY, 1.0f);
                }                
            }
        }

        public void Success(float delay)
        {
            // Invoke schedules SuccessEvent by name after the given number of seconds, which lets
            // ButtonGroup stagger the blue fades.
            Invoke("SuccessEvent", delay);
        }

        private void SuccessEvent()
        {
            if (null != image)
            {
                image.DOKill();

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 0.5f);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Comparing the ButtonGroup with true uses Unity's object-to-bool conversion, so the
            // check is skipped when no group is set; otherwise clicks are ignored once every
            // button is selected.
            if (true == buttonGroup && true == buttonGroup.IsAllSelectedButton())
            {
                return;
            }

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);

            SelectButton();
        }
    }
}
