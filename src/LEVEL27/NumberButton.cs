/*
 * A numbered button for level 27 that records whether it is held, whether it is lit and whether
 * the puzzle is finished. Each press marks the button held and then asks SolveData to advance the
 * puzzle, so SolveData finds this button among the held ones; release clears the held flag.
 * SolveData lights and dims it with TurnOn and TurnOff, which colour it red and yellow. Success
 * locks it and fades it from white to blue over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using BraviDex;

namespace LEVEL27
{
    public class NumberButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
    #region Public Variables

        public int Number { get { return number; } }

        public bool IsSelect { get; private set; }
        public bool IsTurnOn { get; private set; }
        /// <summary>
        /// Set by Success; presses are ignored from then on.
        /// </summary>
        private bool IsDone { get; set; }

        #endregion
        #region Private Variables

        [SerializeField] private int number;

        private SolveData solveData;
        private Image buttonImage;

        #endregion
        #region Initialization

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            buttonImage = GetComponent<Image>();
        }

        #endregion
        #region Logic Function

        public void TurnOn()
        {
            IsTurnOn = true;
            if (buttonImage != null)
            {
                buttonImage.color = ColorController.Instance.COLOR_RED;
            }
        }

        public void TurnOff()
        {
            IsTurnOn = false;
            if (buttonImage != null)
            {
                buttonImage.color = ColorController.Instance.COLOR_YELLOW;
            }
        }

        public void Success()
        {
            IsDone = true;
            if (buttonImage != null)
            {
                buttonImage.color = ColorController.Instance.COLOR_WHITE;
                buttonImage.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
        }

        #endregion
        #region Interface Function

        public void OnPointerDown(PointerEventData eventData)
        {
            if (IsDone)
            {
                return;
            }

            // Set before SolveData is notified, because its checks read IsSelect on every button.
            IsSelect = true;
            if (solveData != null)
            {
                solveData.UpdateUnSelect(this);
            }
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelect = false;
        }

        #endregion
    }
}
