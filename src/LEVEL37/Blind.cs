/*
 * Level 37's blind slides vertically between a hidden spot one parent-height down and its authored
 * position. Initialize records the authored anchored position as the target and moves the blind to
 * the hidden spot. UpdatePos nudges it by drag offsets, clamps it to both ends and sets IsDone on
 * reaching the target. ResetPos tweens it back down.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL37
{
    public class Blind : MonoBehaviour
    {
        private RectTransform rect;

        private Vector2 originPos;
        private Vector2 targetPos;

        public bool IsDone { get; private set; }

        public void Initialize(SolveData solve)
        {
            rect = GetComponent<RectTransform>();

            if(rect != null)
            {
                // Example: an authored y of 200 with a parent height of 1000 gives a target y of
                // 200 and an origin y of -1000.
                targetPos = originPos = rect.anchoredPosition;
                originPos.y = solve.GetParentSize().y * -1;

                rect.anchoredPosition = originPos;
            }
        }

        public void UpdatePos(float offset)
        {
            if(rect != null)
            {
                // Kills a running ResetPos tween first so the drag does not fight it.
                rect.DOKill();

                // The offset is in world units, scaled by 1.25 and added to the world position,
                // while the clamps compare anchored positions.
                Vector3 translate = new Vector3(0, offset * 1.25f, 0);
                rect.position += translate;
                if (rect.anchoredPosition.y >= targetPos.y)
                {
                    rect.anchoredPosition = targetPos;
                    IsDone = true;
                }
                else
                {
                    IsDone = false;
                }

                if(rect.anchoredPosition.y <= originPos.y)
                {
                    rect.anchoredPosition = originPos;
                }
            }
        }

        public void ResetPos()
        {
            if(rect != null)
            {
                rect.DOAnchorPos(originPos, 1f);
            }
        }
    }
}
