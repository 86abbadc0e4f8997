/*
 * A vertical scroll wheel of NumberSlot entries that the player drags to choose a number for one
 * Pattern. TouchEvent feeds drag deltas into UpdatePos, which moves the group and clamps it
 * between its starting position and a lower limit. IsChangedSnapNumber reports when a different
 * slot passes over the snap point. On release, UpdateSnapPos tweens the slot on the snap point
 * into exact alignment and reports its Number to the Pattern.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL9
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

        private Vector2 limitTop;
        private Vector2 limitBottom;

        private NumberSlot SnapNumber { get; set; }
        private NumberSlot ScrollNumber { get; set; }

        public void Initialize(Pattern pattern)
        {
            targetPattern = pattern;

            rect = GetComponent<RectTransform>();

            numberList = GetComponentsInChildren<NumberSlot>();

            foreach (NumberSlot slot in numberList)
            {
                slot.Initialize(this);

                // The first slot found becomes both the settled and the scrolled slot, so a snap
                // with nothing over the snap point falls back to it.
                if (SnapNumber == null)
                {
                    SnapNumber = ScrollNumber = slot;
                }
            }

            if (touchEvent != null)
            {
                touchEvent.Initialize(this);
            }

            if (rect != null)
            {
                limitTop = limitBottom = rect.anchoredPosition;
                // Both limits are in anchored coordinates: the top is the start position, and the
                // bottom y is the height minus one slot's share. Example: a height of 500 with
                // five slots gives 500 − 100 = 400.
                limitBottom.y = rect.sizeDelta.y - rect.sizeDelta.y / numberList.Length;
            }
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                // Only the vertical part of the drag moves the group. The move is applied in world
                // space, and the anchored position is then clamped to the limits.
                Vector3 pos = new Vector3(0f, offset.y, 0f);
                rect.position += pos;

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
                Vector3 pos = rect.position + offset;
                rect.DOKill();
                // Any running snap tween is killed before the new one starts toward the current
                // position plus the offset.
                rect.DOMove(pos, 0.3f);
            }
        }

        public bool IsChangedSnapNumber()
        {
            foreach (NumberSlot slot in numberList)
            {
                // Only the first slot over the snap point is considered. ScrollNumber is updated,
                // so a later call reports a change only when a new slot arrives.
                if (slot.IsSnapToSnapPoint() && ScrollNumber != slot)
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
                // If no slot lies on the snap point, SnapNumber keeps its previous value and the
                // group snaps back to that slot.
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
                // The number is reported when the tween starts, not when it ends.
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

        public void StopSnap()
        {
            if (rect != null)
            {
                rect.DOKill();
            }
        }
    }
}
