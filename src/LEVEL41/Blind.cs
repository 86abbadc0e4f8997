/*
 * A panel that starts at one corner of the parent and, after Show, eases back to the position it
 * had in the scene, then reports to BlindGroup when it arrives. Initialize must run before Show,
 * because it captures that position and moves the panel out to the corner.
 */
using UnityEngine;

namespace LEVEL41
{
    public class Blind : MonoBehaviour
    {
        [SerializeField]
        private DIRTYPE dirType = DIRTYPE.LEFT_UP;
        [SerializeField]
        private float showSpeed = 5.0f;

        private BlindGroup blindGroup = null;

        // ----------
        private RectTransform rect = null;

        /// <summary>
        /// Set only by Initialize, from the size SolveData reads from its guide rects.
        /// </summary>
        private Vector2 parentSize = Vector2.zero;
        private Vector2 originPos = Vector2.zero;
        private Vector2 targetPos = Vector2.zero;

        public bool IsDone { get; private set; }

        private bool IsShow { get; set; }

        /***
         * Initialize Methods
         */
        public void Initialize(BlindGroup group, Vector2 parentsize)
        {
            blindGroup = group;
            rect = GetComponent<RectTransform>();

            parentSize = parentsize;

            IsShow = false;

            UpdatePos();
        }

        void Update()
        {
            if (true == IsDone) return;

            if (false == IsShow) return;
            
            if (null != rect)
            {
                // Lerp covers a fixed fraction of the remaining distance each frame; with
                // deltaTime 0.016 and showSpeed 5 that is about 8 percent, so the panel only
                // approaches the target, and a 5-unit window on each axis decides when it has
                // arrived.
                rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, targetPos, Time.deltaTime * showSpeed);

                if (rect.anchoredPosition.x >= targetPos.x - 5.0f &&
                    rect.anchoredPosition.x <= targetPos.x + 5.0f &&
                    rect.anchoredPosition.y >= targetPos.y - 5.0f &&
                    rect.anchoredPosition.y <= targetPos.y + 5.0f)
                {
                    // IsDone stops all later Updates, so each blind reports to BlindGroup at most
                    // once.
                    IsDone = true;

                    if(null != blindGroup)
                    {
                        blindGroup.ShowBlindDone();
                    }
                }
            }
        }

        private void UpdatePos()
        {
            if(null != rect)
            {
                // 최종 위치 결정
                targetPos = rect.anchoredPosition;

                // Corners are measured from the parent's centre. With a 1080 by 1920 parent,
                // LEFT_UP starts at (-540, 960) and RIGHT_DOWN at (540, -960); a dirType matching
                // none of the four leaves originPos at zero.
                if (DIRTYPE.LEFT_UP == dirType)
                {
                    originPos.x = (parentSize.x / 2.0f) * -1.0f;
                    originPos.y = (parentSize.y / 2.0f);
                }

                if(DIRTYPE.LEFT_DOWN == dirType)
                {
                    originPos.x = (parentSize.x / 2.0f) * -1.0f;
                    originPos.y = (parentSize.y / 2.0f) * -1.0f;
                }

                if (DIRTYPE.RIGHT_UP == dirType)
                {
                    originPos.x = (parentSize.x / 2.0f);
                    originPos.y = (parentSize.y / 2.0f);
                }

                if (DIRTYPE.RIGHT_DOWN == dirType)
                {
                    originPos.x = (parentSize.x / 2.0f);
                    originPos.y = (parentSize.y / 2.0f) * -1.0f;
                }

                rect.anchoredPosition = originPos;
            }
        }

        public void Show()
        {
            IsShow = true;
        }
    }
}
