/*
 * Implements a vertical number column that scrolls under a fixed snap point. TouchEvent drives it:
 * UpdatePos drags the column vertically within limits, and IsChangedSnapNumber reports when a
 * different slot reaches the snap point. The parameterless UpdateSnapPos picks the slot at the
 * snap point, tweens the column so that slot lines up, and sends its Number to the Pattern.
 * StopSnap kills any running tween.
 */
using UnityEngine;

using DG.Tweening;

namespace LEVEL31
{
    public class NumberGroup : MonoBehaviour
    {
        [SerializeField] private TouchEvent touchEvent;
        [SerializeField] private RectTransform snapPoint;

        private Pattern targetPattern;

        private RectTransform rect;
        private NumberSlot[] numberList;
        /// <summary>
        /// SnapNumber is the slot last aligned and reported; ScrollNumber is the slot last seen at
        /// the snap point while scrolling.
        /// </summary>
        private NumberSlot SnapNumber { get; set; }
        private NumberSlot ScrollNumber { get; set; }

        private Vector2 limitTop;
        private Vector2 limitBottom;

        public void Initialize(Pattern pattern)
        {
            targetPattern = pattern;

            rect = GetComponent<RectTransform>();

            numberList = GetComponentsInChildren<NumberSlot>();

            // Set init snap number
            foreach (var number in numberList)
            {
                number.Initialize(this);

                // Both start at the first slot in GetComponentsInChildren order.
                if (SnapNumber == null)
                    SnapNumber = ScrollNumber = number;
            }

            if (touchEvent != null)
                touchEvent.Initialize(this);

            // Set Limit
            if (rect != null)
            {
                limitBottom = limitTop = rect.anchoredPosition;
                // The top limit is the starting anchored position, and the bottom limit's y is
                // height minus one slot's share of it. For example, height 500 with 5 slots gives
                // 400.
                limitBottom.y = rect.sizeDelta.y - (rect.sizeDelta.y / numberList.Length);
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                var tempOffset = new Vector3(0f, offset.y, 0f);
                // Moves in world space using only the y offset, then clamps in anchored space.
                rect.position += tempOffset;

                // Clamping assigns the whole limit vector, so x also returns to its starting
                // value.
                if (rect.anchoredPosition.y <= limitTop.y)
                    rect.anchoredPosition = limitTop;

                if (rect.anchoredPosition.y >= limitBottom.y)
                    rect.anchoredPosition = limitBottom;
            }
        }

        public void UpdateSnapPos(Vector3 offset)
        {
            if (rect != null)
            {
                var tempPos = rect.position + offset;

                rect.DOKill();
                // Any running snap tween is killed first, so a new snap replaces it.
                rect.DOMove(tempPos, 0.3f);
            }
        }

        public bool IsChangedSnapNumber()
        {
            foreach (var number in numberList)
            {
                // Updates ScrollNumber as a side effect, so each newly reached slot returns true
                // only once. When several slots hit, the first in list order wins.
                if (number.IsSnapToSnapPoint() && ScrollNumber != number)
                {
                    ScrollNumber = number;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// If no slot is at the snap point, SnapNumber keeps its previous value and the column
        /// realigns to it.
        /// </summary>
        public void UpdateSnapPos()
        {
            foreach (var number in numberList)
            {
                if (number.IsSnapToSnapPoint())
                {
                    SnapNumber = number;
                    break;
                }
            }

            var snapOffset = GetSnapOffset();
            UpdateSnapPos(snapOffset);

            // set number
            if (targetPattern && SnapNumber)
                targetPattern.UpdateNumber(SnapNumber.Number);
        }

        private Vector3 GetSnapOffset()
        {
            // A world-space offset; zero when either reference is missing, which leaves the column
            // where it is.
            if (snapPoint && SnapNumber)
                return snapPoint.position - SnapNumber.GetPosition();

            return Vector3.zero;
        }

        public void StopSnap()
        {
            if (rect != null)
                rect.DOKill();
        }
    }
}
