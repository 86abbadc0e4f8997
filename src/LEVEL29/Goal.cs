/*
 * Manages one goal slot that collects dropped letters, shows them as text, and classifies them as
 * ON, OFF or neither. It shares two flags with its GoalGroup. IsReadyForClear decides whether
 * SelectGoal acts, and IsTurnedOn records that an ON goal has finished. Initialize must run before
 * UpdateString, because it creates the letter list. When a goal is selected, ON grows the blind,
 * OFF shrinks it only after the group is turned on, and OFF before that resets the whole level.
 * TurnOnDone is the public step that sets IsTurnedOn and restores IsReadyForClear after TurnOn
 * cleared it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL29
{
    public class Goal : MonoBehaviour
    {
        /// <summary>
        /// Recomputed after every received letter; it stays NONE until the letters form exactly ON
        /// or OFF.
        /// </summary>
        public COMPLETETYPE CompleteType { get; private set; }
        public bool IsDone { get; private set; }

        [SerializeField] private Blind blind;

        private GoalGroup goalGroup;

        private RectTransform rect;
        private Text innerText;
        /// <summary>
        /// Letters in arrival order, except that each "O" is inserted at the front.
        /// </summary>
        private List<string> stringList;

        public void Initialize(GoalGroup group)
        {
            goalGroup = group;

            rect = GetComponent<RectTransform>();
            innerText = GetComponentInChildren<Text>();

            if (blind != null)
                blind.Initialize();

            stringList = new List<string>();
            CompleteType = COMPLETETYPE.NONE;
        }

        public void UpdateString(Letter letter)
        {
            // Putting "O" first makes the text read correctly. For example, N then O gives [N]
            // then [O,N], shown as "ON". F, O, F gives [F], then [O,F], then [O,F,F], shown as
            // "OFF".
            if (letter.LetterString.Equals("O"))
                stringList.Insert(0, letter.LetterString);
            else
                stringList.Add(letter.LetterString);

            UpdateDisplay();

            // Classification runs after the display update, so CompleteType always matches the
            // letters now shown.
            CompleteType = GetCompleteType();
        }

        private void UpdateDisplay()
        {
            if (innerText != null)
            {
                var text = string.Empty;

                foreach (var s in stringList)
                    text += s;

                innerText.text = text;
            }
        }

        /// <summary>
        /// Only letter counts matter here, not order. Two letters with one O and one N give ON, and
        /// three letters with two F and one O give OFF. Any other length or mix, such as [O,O] or
        /// four letters, gives NONE.
        /// </summary>
        private COMPLETETYPE GetCompleteType()
        {
            if (stringList.Count == 2)
            {
                var nCount = 0;
                var oCount = 0;

                foreach (var s in stringList)
                {
                    if (s.Equals("O"))
                        oCount++;

                    if (s.Equals("N"))
                        nCount++;
                }

                if (nCount == 1 && oCount == 1)
                    return COMPLETETYPE.ON;
            }

            if (stringList.Count == 3)
            {
                var fCount = 0;
                var oCount = 0;

                foreach (var s in stringList)
                {
                    if (s.Equals("O"))
                        oCount++;

                    if (s.Equals("F"))
                        fCount++;
                }

                if (fCount == 2 && oCount == 1)
                    return COMPLETETYPE.OFF;
            }

            return COMPLETETYPE.NONE;
        }

        /// <summary>
        /// Hides the text and moves this goal to first sibling, so it draws behind its siblings
        /// while the blind grows. It then clears IsReadyForClear, so further SelectGoal calls
        /// return early until TurnOnDone sets it again.
        /// </summary>
        private void TurnOn()
        {
            if (innerText != null)
                innerText.gameObject.SetActive(false);

            if (blind != null)
            {
                // Set Position First
                transform.SetAsFirstSibling();

                // The blind only starts when Initialize found a RectTransform.
                if (rect != null)
                    blind.GrowBlind(this);
            }

            // Set Ready Clear
            if (goalGroup != null)
                goalGroup.IsReadyForClear = false;

            // IsDone is set right away, not when the blind animation ends.
            IsDone = true;
        }

        /// <summary>
        /// Sets IsTurnedOn so a later OFF selection shrinks its blind instead of resetting the
        /// level, and re-enables selection.
        /// </summary>
        public void TurnOnDone()
        {
            if (goalGroup != null)
            {
                goalGroup.IsTurnedOn = true;
                goalGroup.IsReadyForClear = true;    
            }
        }

        private void TurnOff()
        {
            if (innerText != null)
                innerText.gameObject.SetActive(false);

            if (blind != null)
            {
                // Set Position First
                transform.SetAsFirstSibling();

                if (rect != null)
                    blind.UnGrowBlind(this);
            }

            IsDone = true;
        }

        /// <summary>
        /// Clears the letters, text and type but does not touch the blind or the text object's
        /// active state.
        /// </summary>
        public void ResetData()
        {
            IsDone = false;
            CompleteType = COMPLETETYPE.NONE;

            if (innerText != null)
                innerText.text = string.Empty;

            stringList.Clear();
        }

        /// <summary>
        /// Both checks recompute the type from the current letters instead of reading CompleteType.
        /// </summary>
        public void SelectGoal()
        {
            // Can't Select Until All Data Set
            if (goalGroup != null && !goalGroup.IsReadyForClear)
                return;

            if (GetCompleteType() == COMPLETETYPE.ON)
                TurnOn();

            // An OFF goal does nothing when there is no group; otherwise it needs IsTurnedOn, or
            // the level is reset.
            if (GetCompleteType() == COMPLETETYPE.OFF)
            {
                if (goalGroup != null)
                {
                    if (goalGroup.IsTurnedOn)
                        TurnOff();
                    else
                        // Wrong Result
                        goalGroup.ResetLevel();
                }
            }
        }

        /// <summary>
        /// Returns the anchored position, or zero when no RectTransform was found.
        /// </summary>
        public Vector2 GetPosition()
        {
            if (rect != null)
                return rect.anchoredPosition;

            return Vector2.zero;
        }
    }
}
