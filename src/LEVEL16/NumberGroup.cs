/*
 * A vertical column of NumberSlot items that scrolls and snaps one number under snapPoint.
 * TouchEvent moves it during a drag, clamped between its start position and a bottom limit. On
 * release it finds the slot over the snap point, tweens the column so that slot lines up exactly,
 * and reports the slot's Number to its Pattern. SnapNumber is the number last snapped to;
 * ScrollNumber is the one last crossed while dragging and only drives the scroll sound.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL16
{
    public class NumberGroup : MonoBehaviour
    {
        [SerializeField]
        private TouchEvent touchEvent;
        [SerializeField]
        private RectTransform snapPoint;

        private Pattern targetPattern;
        private RectTransform rect;
        private NumberSlot[] numberList;
        private NumberSlot SnapNumber
        {
            get;
            set;
        }
        private NumberSlot ScrollNumber
        {
            get;
            set;
        }
        private Vector2 limitTop;
        private Vector2 limitBottom;

        public void Initialize(Pattern pattern)
        {
            targetPattern = pattern;
            rect = GetComponent<RectTransform>();
            numberList = GetComponentsInChildren<NumberSlot>();

            foreach (NumberSlot slot in numberList)
            {
                slot.Initialize(this);
                if (SnapNumber == null)
                {
                    // The first slot found starts as both the snapped and the scrolled number.
                    SnapNumber = ScrollNumber = slot;
                }
            }
            if (touchEvent != null)
            {
                touchEvent.Initialize(this);
            }

            if (rect != null)
            {
                limitBottom = limitTop = rect.anchoredPosition;
                // Example: a column 500 high with 5 slots gets a bottom y of 500 - 500/5 = 400,
                // while x stays at the start value.
                limitBottom.y = rect.sizeDelta.y - rect.sizeDelta.y / numberList.Length;
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 pos = new Vector3(0, offset.y, 0);
                // Only the vertical part of the drag is applied; x is discarded.
                rect.position += pos;

                // The starting position is the lower y bound, and the column is put back there if
                // a drag goes past it.
                if (rect.anchoredPosition.y <= limitTop.y)
                {
                    rect.anchoredPosition = limitTop;
                }
                if (rect.anchoredPosition.y >= limitBottom.y)
                {
                    rect.anchoredPosition = limitBottom;
                }
            }
        }
        public void UpdateSnapPos(Vector3 offset)
        {
            if (rect != null)
            {
                // A relative move over 0.3 s; the earlier tween is killed so two snaps do not
                // combine.
                Vector3 pos = rect.position + offset;
                rect.DOKill();
                rect.DOMove(pos, 0.3f);
            }
        }

        public bool IsChangedSnapNumber()
        {
            foreach (NumberSlot slot in numberList)
            {
                // Returns true only for a slot over the snap point that differs from the last one,
                // so the sound plays once per number crossed.
                if (slot.IsSnapToSnapPoint()
                    && ScrollNumber != slot)
                {
                    ScrollNumber = slot;
                    return true;
                }
            }
            return false;
        }
        public void UpdateSnapPos()
        {
            foreach (NumberSlot slot in numberList)
            {
                // If no slot is over the snap point, SnapNumber keeps its old value and the column
                // slides back to that number.
                if (slot.IsSnapToSnapPoint())
                {
                    SnapNumber = slot;
                    break;
                }
            }

            Vector3 offset = GetSnapOffset();
            UpdateSnapPos(offset);

            if (targetPattern && SnapNumber)
            {
                // The number is reported even when it has not changed, and Pattern recomputes
                // IsDone from it.
                targetPattern.UpdateNumber(SnapNumber.Number);
            }
        }
        private Vector3 GetSnapOffset()
        {
            if (snapPoint && SnapNumber)
            {
                return snapPoint.position - SnapNumber.GetPosition();
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Runs when a new drag begins, so a running snap tween does not fight the finger.
        /// </summary>
        public void StopSnap()
        {
            if (rect != null)
            {
                rect.DOKill();
            }
        }
    }
}
