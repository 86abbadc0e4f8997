/*
 * Runs a numbered-circle puzzle. Every reset gives the buttons a fresh random order of the numbers
 * 1 to N, and the button numbered 1 becomes the root. Clicks arrive through SelectButton, which
 * records the selected buttons in click order in selectButtons. Clicking the already-selected root
 * counts another push on it and also selects one random unselected button. When every button is
 * selected, CheckClear runs 0.5 seconds later and either plays the success sequence and reports to
 * SolveData, or reshuffles everything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LEVEL40
{
    public class ButtonGroup : MonoBehaviour
    {
        private SolveData solveData = null;
        private CircleButton[] buttonList = null;

        /// <summary>
        /// Holds the buttons in the order they became selected; IsClearLevel reads its first entry,
        /// so the order matters.
        /// </summary>
        private List<CircleButton> selectButtons = null;

        /***
         * Initialize Methods
         */
        public void Initialize(SolveData solve)
        {
            this.solveData = solve;

            buttonList = GetComponentsInChildren<CircleButton>();
            selectButtons = new List<CircleButton>();

            foreach(CircleButton button in buttonList)
            {
                button.Initialize(this);
            }

            ResetButtons(true);
        }

        public void SelectButton(CircleButton button)
        {
            // Clicking an already-selected non-root button a second time fails the attempt and
            // reshuffles.
            if(false == button.IsRootCircle)
            {
                if(true == selectButtons.Contains(button))
                {
                    ResetButtons();
                    return;
                }

                button.UsedButton();
                selectButtons.Add(button);
            }
            else
            {
                // Pressing the selected root again is how progress is made. With 4 buttons,
                // pressing the root 4 times selects it plus 3 random others and leaves its
                // PushCount at 4, which IsClearLevel accepts.
                if(true == button.IsSelected)
                {
                    button.UsedButton();

                    CircleButton randButton = GetRandUnSelectButton();
                    if(null != randButton)
                    {
                        randButton.UsedButton();
                        selectButtons.Add(randButton);
                    }
                }
                else
                {
                    button.UsedButton();
                    selectButtons.Add(button);
                }                
            }

            if(true == IsAllSelectedButton())
            {
                Invoke("CheckClear", 0.5f);
            }
        }

        private void CheckClear()
        {
            // Clear 조건만족
            if (true == IsClearLevel())
            {
                foreach(CircleButton button in buttonList)
                {
                    // The delays follow the numbers. With 5 buttons they are 0, 0.2, 0.4, 0.6 and
                    // 0.8 seconds, so the circles turn blue in numbered order, and ClearLevel
                    // below waits the 0.8 seconds of the last one.
                    button.Success((button.Number - 1) * 0.2f);
                }

                Invoke("ClearLevel", 0.2f * (buttonList.Length - 1));
                PlaySceneController.Instance.ClearSound();
            }
            // Clear 조건만족X
            else
            {
                ResetButtons();
            }            
        }

        private void ClearLevel()
        {
            if(null != solveData)
            {
                solveData.ClearLevel();
            }
        }

        private bool IsClearLevel()
        {
            // 선택된 버튼의 수가 일치X
            if (selectButtons.Count != buttonList.Length) return false;

            // 선택된 버튼중 최초의 버튼이 첫번째 버튼이 아님
            if (false == selectButtons.First().IsRootCircle) return false;

            // 선택된 버튼중에 첫번째 버튼의 클릭 수 체크
            if (selectButtons.First().PushCount != buttonList.Length) return false;

            return true;
        }

        private void ResetButtons(bool isforce = false)
        {
            selectButtons.Clear();

            // ResetButton sets every Number to 0 first, which GetRandMixButton relies on to find
            // the still-unnumbered buttons.
            foreach (CircleButton button in buttonList)
            {
                button.ResetButton(isforce);
            }

            // Each pass numbers one random unnumbered button, so after N passes every button has a
            // unique number from 1 to N and exactly one is the root.
            for (int i = 0; i < buttonList.Length; i++)
            {
                CircleButton button = GetRandMixButton();

                if (null != button)
                {
                    int number = (i + 1);

                    button.UpdateNumber(number);
                    button.IsRootCircle = (number == 1) ? true : false;
                }
            }
        }

        private CircleButton GetRandMixButton()
        {
            CircleButton button = null;

            // Retries random indices until it hits an unnumbered button, so it must only be called
            // while at least one Number is still 0.
            while(null == button)
            {
                int index = Random.Range(0, buttonList.Length);

                if (null == buttonList[index]) continue;
                
                if (0 != buttonList[index].Number) continue;

                button = buttonList[index];
                break;
            }

            return button;
        }

        private CircleButton GetRandUnSelectButton()
        {
            CircleButton button = null;

            // Retries until it finds a button not yet in selectButtons, so at least one button
            // must be outside the list when this is called.
            while (null == button)
            {
                int index = Random.Range(0, buttonList.Length);

                if (null == buttonList[index]) continue;

                if (true == selectButtons.Contains(buttonList[index])) continue;

                button = buttonList[index];
                break;
            }

            return button;
        }

        /// <summary>
        /// Public because CircleButton uses it to ignore clicks while a finished attempt waits for
        /// CheckClear.
        /// </summary>
        public bool IsAllSelectedButton()
        {
            foreach (CircleButton button in buttonList)
            {
                if (false == button.IsSelected)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
