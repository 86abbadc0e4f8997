/*
 * The goal square, which initializes its triggers and the collapse square and passes its own size
 * as the size to match. When all triggers are used it hides them and reveals the collapse square.
 * When that square matches, the goal flashes from white to red over one second, hides the square
 * and plays the clear sound. Once the colour tween ends it passes the clear on to SolveData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL50
{
    public class Goal : MonoBehaviour
    {
        [SerializeField]
        private GoalTrigger[] triggerList = null;

        [SerializeField]
        private CollapseSquare lastSquare = null;

        private SolveData solveData;

        private RectTransform rect;

        private Image image;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            foreach (GoalTrigger trigger in triggerList)
            {
                trigger.Initialize(this);
            }

            if (lastSquare != null)
            {
                lastSquare.Initialize(this, rect.sizeDelta);
            }
        }

        public void SuccessCollapse()
        {
            foreach (GoalTrigger trigger in triggerList)
            {
                trigger.gameObject.SetActive(false);
            }

            if (lastSquare != null)
            {
                lastSquare.gameObject.SetActive(true);
            }
        }

        public void ClearLevel()
        {
            if (image != null)
            {
                // Stopping earlier tweens first keeps an unfinished one from overriding this
                // colour change.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f).OnComplete(ClearLevelDone);
            }
            if (lastSquare != null)
            {
                lastSquare.gameObject.SetActive(false);
            }
            PlaySceneController.Instance.ClearSound();
        }

        private void ClearLevelDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        /// <summary>
        /// Returns true for an empty trigger list.
        /// </summary>
        public bool IsAllTriggerUsed()
        {
            foreach (GoalTrigger trigger in triggerList)
            {
                if (!trigger.IsUsed)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
