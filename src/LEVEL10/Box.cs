/*
 * A box that SolveData moves by tween, first into a collapse area and later to a goal. When each
 * move completes, the box sets a flag and calls SolveData, so SolveData can check whether every
 * box has reached that stage. Arriving at the goal also flashes the image from white to red.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using BraviDex;

namespace LEVEL10
{
    public class Box : MonoBehaviour
    {
        #region [Exposed Members]



        #endregion

        #region [Private Members]

        SolveData solveData;

        RectTransform rect;
        Image image;

        #endregion

        #region [Properties]

        public bool IsCollapsed { get; private set; }
        public bool IsFinished { get; private set; }

        #endregion

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void MoveToCollapseArea(Vector2 targetpos)
        {
            if(rect != null)
            {
                // This move tweens the anchored position over one second. The goal move tweens the
                // world position over two seconds, so the two targets are given in different
                // coordinate spaces.
                rect.DOAnchorPos(targetpos, 1.0f).SetEase(Ease.OutQuad).OnComplete(MoveToCollapseDone);
            }
        }

        void MoveToCollapseDone()
        {
            IsCollapsed = true;

            if(solveData != null)
            {
                solveData.CheckCollapsedBoxes();
            }
        }

        public void MoveToGoal(Vector3 targetpos)
        {
            if (rect != null)
            {
                rect.DOMove(targetpos, 2.0f).SetEase(Ease.OutQuad).OnComplete(MoveToGoalDone);
            }
        }

        void MoveToGoalDone()
        {
            IsFinished = true;

            if(image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            if(solveData != null)
            {
                solveData.CheckFinish();
            }
        }
    }
}
