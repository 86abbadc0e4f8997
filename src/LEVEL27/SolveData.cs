/*
 * Runs level 27 as a fixed series of stages counted by currentLevel, advancing only when a press
 * matches the current stage. Each NumberButton press calls UpdateUnSelect, which checks the held
 * buttons against the stage and, on a match, lights and dims buttons and moves on one stage; a
 * wrong press changes nothing. Stages 0 to 8 want a single number held. Stages 9 to 11 want a pair
 * held, with the press landing on a number of 5 or higher. From stage 12, single presses light
 * partner buttons until every button is lit, which clears the level. Initialize must run first to
 * gather the buttons.
 */
using UnityEngine;

namespace LEVEL27
{
    public class SolveData : MonoBehaviour
    {
    #region Private Variables

        /// <summary>
        /// Set by Initialize; receives the clear and may be null.
        /// </summary>
        private MainLogic levelData;
        /// <summary>
        /// Every NumberButton below this object, gathered once; all checks and lookups scan it.
        /// </summary>
        private NumberButton[] buttonList;
        /// <summary>
        /// Current stage: 0 to 11 are the guided steps, and 12 is the final stage, after which the
        /// value never changes.
        /// </summary>
        private int currentLevel = 0;

        #endregion
        #region Initialization

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            buttonList = GetComponentsInChildren<NumberButton>();
            foreach (NumberButton button in buttonList)
            {
                button.Initialize(this);
            }
        }

        #endregion
        #region Logic Function

        public void UpdateUnSelect(NumberButton button)
        {
            // Called from a press, so the pressed button is already held. Only the branch for the
            // current stage can match, and the else-if chain means one press advances at most one
            // stage. Example with buttons 1 to 8: pressing 1 at stage 0 lights 1, and pressing 1
            // again dims 1 and lights 2. Then 2, 3 and so on each pass the light along, so
            // pressing 7 at stage 7 lights 8.
            if (currentLevel == 0 && IsValidLevel_1())
            {
                ProcessLevel_1();
            }
            else if (currentLevel == 1 && IsValidLevel_2())
            {
                ProcessLevel_2();
            }
            else if (currentLevel == 2 && IsValidLevel_3())
            {
                ProcessLevel_3();
            }
            else if (currentLevel == 3 && IsValidLevel_4())
            {
                ProcessLevel_4();
            }
            else if (currentLevel == 4 && IsValidLevel_5())
            {
                ProcessLevel_5();
            }
            else if (currentLevel == 5 && IsValidLevel_6())
            {
                ProcessLevel_6();
            }
            else if (currentLevel == 6 && IsValidLevel_7())
            {
                ProcessLevel_7();
            }
            else if (currentLevel == 7 && IsValidLevel_8())
            {
                ProcessLevel_8();
            }
            else if (currentLevel == 8 && IsValidLevel_9())
            {
                ProcessLevel_9();
            }
            else if (currentLevel == 9 && IsLeftNumber(button) && IsValidLevel_10())
            {
                // Reached only when the pressed button is 5 or higher. With 1 and 8 as the pair, 1
                // must be held first and 8 pressed second; the reverse order fails.
                ProcessLevel_10();
            }
            else if (currentLevel == 10 && IsLeftNumber(button) && IsValidLevel_11())
            {
                ProcessLevel_11();
            }
            else if (currentLevel == 11 && IsLeftNumber(button) && IsValidLevel_12())
            {
                ProcessLevel_12();
            }
            else if (currentLevel >= 12)
            {
                // On touch hardware, a press made while another finger is down is ignored in this
                // stage.
                if (Input.touchSupported && Input.touchCount > 1)
                {
                    return;
                }

                // Each press lights one partner: 1 lights 2, 8 lights 7, 4 lights 3 and 5 lights
                // 6. With buttons 1 to 8, entering stage 12 leaves 1, 4, 5 and 8 lit, so pressing
                // those four in any order lights the rest and the last press clears the level.
                if (button.Number == 1)
                {
                    NumberButton primeTwo = GetButton(2);
                    if (primeTwo != null)
                    {
                        primeTwo.TurnOn();
                    }
                }

                if (button.Number == 8)
                {
                    NumberButton primeSeven = GetButton(7);
                    if (primeSeven != null)
                    {
                        primeSeven.TurnOn();
                    }
                }

                if (button.Number == 4)
                {
                    NumberButton primeThree = GetButton(3);
                    if (primeThree != null)
                    {
                        primeThree.TurnOn();
                    }
                }

                if (button.Number == 5)
                {
                    NumberButton primeSix = GetButton(6);
                    if (primeSix != null)
                    {
                        primeSix.TurnOn();
                    }
                }
                // Runs after every press in this stage, even one that lit nothing.
                CheckClear();
            }
        }

        /// <summary>
        /// True for numbers 5 and above.
        /// </summary>
        public bool IsLeftNumber(NumberButton button)
        {
            if (button.Number >= 5)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Linear scan that returns the first button with that number, or null if there is none;
        /// callers skip the null.
        /// </summary>
        public NumberButton GetButton(int number)
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == number)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only when every button is lit: all buttons lock and fade to blue through Success,
        /// then the clear is reported.
        /// </summary>
        private void CheckClear()
        {
            if (IsClearLevel())
            {
                foreach (NumberButton button in buttonList)
                {
                    button.Success();
                }
                ClearLevel();
            }
        }

        private void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Returns false at the first unlit button; an empty list returns true because no button is
        /// found unlit.
        /// </summary>
        private bool IsClearLevel()
        {
            foreach (NumberButton button in buttonList)
            {
                if (!button.IsTurnOn)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes when every held button is number 1. On a press the pressed button is held, so
        /// this means pressing 1 with no other button down.
        /// </summary>
        private bool IsValidLevel_1()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same test as stage 0: 1 must be pressed again, alone, to move the light from 1 to 2.
        /// </summary>
        private bool IsValidLevel_2()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each of stages 2 to 8 wants only the button that is currently lit held: 2 here, then 3,
        /// 4 and so on up to 8.
        /// </summary>
        private bool IsValidLevel_3()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 2)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsValidLevel_4()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 3)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsValidLevel_5()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 4)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsValidLevel_6()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 5)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsValidLevel_7()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 6)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsValidLevel_8()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 7)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Stage 8 wants only 8 held; passing it relights 1 without dimming 8, setting up the 1 and
        /// 8 pair.
        /// </summary>
        private bool IsValidLevel_9()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number != 8)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Needs both 1 and 8 held together.
        /// </summary>
        private bool IsValidLevel_10()
        {
            // Other held buttons do not matter; 1 and 8 only need to be among them.
            bool isPrimeOne = false;
            bool isPrimeEight = false;

            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number == 1)
                    {
                        isPrimeOne = true;
                    }

                    if (button.Number == 8)
                    {
                        isPrimeEight = true;
                    }
                }
            }

            return isPrimeOne && isPrimeEight;
        }

        /// <summary>
        /// Stage 10 wants 2 and 7, the pair ProcessLevel_10 lit, held together; extra held buttons
        /// are allowed.
        /// </summary>
        private bool IsValidLevel_11()
        {
            bool isPrimeTwo = false;
            bool isPrimeSeven = false;

            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number == 2)
                    {
                        isPrimeTwo = true;
                    }

                    if (button.Number == 7)
                    {
                        isPrimeSeven = true;
                    }
                }
            }

            return isPrimeTwo && isPrimeSeven;
        }

        /// <summary>
        /// Stage 11 wants 3 and 6, the pair lit by ProcessLevel_11, held together.
        /// </summary>
        private bool IsValidLevel_12()
        {
            bool isPrimeThree = false;
            bool isPrimeSix = false;

            foreach (NumberButton button in buttonList)
            {
                if (button.IsSelect)
                {
                    if (button.Number == 3)
                    {
                        isPrimeThree = true;
                    }

                    if (button.Number == 6)
                    {
                        isPrimeSix = true;
                    }
                }
            }

            return isPrimeThree && isPrimeSix;
        }

        /// <summary>
        /// Each ProcessLevel step sets the lights for the next stage and then raises currentLevel
        /// by one; the value written here selects the branch UpdateUnSelect tests on the next
        /// press.
        /// </summary>
        private void ProcessLevel_1()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 1)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 1;
        }

        /// <summary>
        /// Moves the single light from 1 to 2.
        /// </summary>
        private void ProcessLevel_2()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 1)
                {
                    button.TurnOff();
                }

                if (button.Number == 2)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 2;
        }

        private void ProcessLevel_3()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 2)
                {
                    button.TurnOff();
                }

                if (button.Number == 3)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 3;
        }

        private void ProcessLevel_4()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 3)
                {
                    button.TurnOff();
                }

                if (button.Number == 4)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 4;
        }

        private void ProcessLevel_5()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 4)
                {
                    button.TurnOff();
                }

                if (button.Number == 5)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 5;
        }

        private void ProcessLevel_6()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 5)
                {
                    button.TurnOff();
                }

                if (button.Number == 6)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 6;
        }

        private void ProcessLevel_7()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 6)
                {
                    button.TurnOff();
                }

                if (button.Number == 7)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 7;
        }

        /// <summary>
        /// Moves the light from 7 to 8; 8 stays lit from here to the end.
        /// </summary>
        private void ProcessLevel_8()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 7)
                {
                    button.TurnOff();
                }

                if (button.Number == 8)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 8;
        }

        /// <summary>
        /// Relights 1 and leaves 8 lit, so both buttons of the next pair are lit.
        /// </summary>
        private void ProcessLevel_9()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 1)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 9;
        }

        /// <summary>
        /// Adds 2 and 7 while 1 and 8 stay lit.
        /// </summary>
        private void ProcessLevel_10()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 2 || button.Number == 7)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 10;
        }

        /// <summary>
        /// Swaps the lit pair 2 and 7 for 3 and 6.
        /// </summary>
        private void ProcessLevel_11()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 2 || button.Number == 7)
                {
                    button.TurnOff();
                }

                if (button.Number == 3 || button.Number == 6)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 11;
        }

        /// <summary>
        /// Swaps 3 and 6 for 4 and 5 and enters the final stage.
        /// </summary>
        private void ProcessLevel_12()
        {
            foreach (NumberButton button in buttonList)
            {
                if (button.Number == 3 || button.Number == 6)
                {
                    button.TurnOff();
                }

                if (button.Number == 4 || button.Number == 5)
                {
                    button.TurnOn();
                }
            }
            currentLevel = 12;
        }
        #endregion
    }
}
