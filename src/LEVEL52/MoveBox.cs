/*
 * Defines the draggable box in level 52. UpdatePos moves it by a world offset, but while it is
 * inside the bottom area and not the top area, any move that would bring its anchored y to
 * bottomHeight or above is undone. On release it point-tests for "GoalBox" and, if found, snaps
 * there, locks itself and asks SolveData to clear the level. Success tints it and shrinks it away.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace LEVEL52
{
    public class MoveBox : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;
        private float bottomHeight;
        public bool IsEnterTopArea { get; set; }
        public bool InEnterBottomArea { get; set; }
        private bool IsDone { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            if (rect != null)
            {
                // Minus half the box's height; for example, a height of 160 gives -80.
                bottomHeight = rect.sizeDelta.y / 2f * -1f;
            }
        }

        public void UpdatePos(Vector3 offset)
        {
            if (IsDone) return;
            if (rect != null)
            {
                var prevanchored = rect.anchoredPosition;
                rect.position += offset;

                // Example with bottomHeight -80: a move ending at y -70 is reverted, including its
                // x part, while one ending at -90 stays.
                if (!IsEnterTopArea && InEnterBottomArea)
                {
                    if (rect.anchoredPosition.y >= bottomHeight)
                    {
                        rect.anchoredPosition = prevanchored;
                    }
                }
            }
        }

        public void CheckSnapToGoal()
        {
            if (rect != null)
            {
                var rays = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach (var ray in rays)
                {
                    if (ray.collider && ray.collider.name.Equals("GoalBox"))
                    {
                        var goalrect = ray.collider.GetComponent<RectTransform>();
                        if (goalrect != null)
                        {
                            rect.position = goalrect.position;
                            // IsDone makes every later UpdatePos return at once, so the box stays
                            // on the goal.
                            IsDone = true;
                            if (solveData != null)
                            {
                                solveData.ClearLevel();
                            }
                        }

                        break;
                    }
                }
            }
        }
        
        public void Success()
        {
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            if (rect != null)
            {
                // The shrink starts 0.15 seconds after the colour fade begins and takes 1 second.
                rect.DOScale(Vector3.zero, 1f).SetDelay(0.15f);
            }
        }
    }
}
