/*
 * Coordinates level 37's two circles, blind and two line graphics. Dragging the left circle while
 * the circles are held moves the blind in the opposite direction. Releasing a circle checks
 * whether the blind reached its target: if so, the level finishes; if not, the blind slides back.
 * Finishing sets IsSuccess, collapses the lines, runs both circles' success animations and plays
 * the clear sound. The circles' animations later call ClearLevel, which forwards to MainLogic.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL37
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private Circle leftCircle;
        [SerializeField] private Circle rightCircle;
        [SerializeField] private Blind blind;

        [SerializeField] private RectTransform leftLine;
        [SerializeField] private RectTransform rightLine;

        private MainLogic levelData;

        public bool IsSuccess { get; private set; }

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(blind != null)
            {
                blind.Initialize(this);
            }

            if(leftCircle != null)
            {
                // Only the left circle gets true, which makes it the one whose drag moves the
                // blind.
                leftCircle.Initialize(this, true);
            }

            if(rightCircle != null)
            {
                rightCircle.Initialize(this, false);
            }
        }

        public void UpdateBlindPos(float offset)
        {
            if(blind != null)
            {
                // The offset is negated, so dragging the circle down by 10 world units moves the
                // blind up by 12.5 after Blind's 1.25 scale.
                blind.UpdatePos(offset * -1);
            }
        }

        /// <summary>
        /// Called on every pointer release of either circle. Releasing before the blind reaches its
        /// target sends it back down, and the progress is lost.
        /// </summary>
        public void CheckBlindDone()
        {
            if(blind != null)
            {
                if(blind.IsDone)
                {
                    ClearEvent();
                }
                else
                {
                    blind.ResetPos();
                }
            }
        }

        public bool IsAllCircleSelected()
        {
            if(leftCircle == null || leftCircle.IsSelected == false)
            {
                return false;
            }

            // Without touch support, holding only the left circle is enough, since a single mouse
            // pointer cannot hold both. With touch, both circles must be held.
            if(Input.touchSupported == false)
            {
                return true;
            }

            if(rightCircle == null || rightCircle.IsSelected == false)
            {
                return false;
            }

            return true;
        }

        public void ClearEvent()
        {
            IsSuccess = true;

            if(leftLine != null)
            {
                // Each line collapses vertically to zero scale over 0.2 seconds.
                leftLine.DOScaleY(0, 0.2f);
            }

            if(rightLine != null)
            {
                rightLine.DOScaleY(0, 0.2f);
            }

            if(leftCircle != null)
            {
                leftCircle.Success();
            }

            if(rightCircle != null)
            {
                rightCircle.Success();
            }

            PlaySceneController.Instance.ClearSound();
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
