/*
 * Coordinates the bars and the fill strip. Initialize gives every bar the guide height and sizes
 * the fill from the guide width. After each bar release, CheckSnapBars tests whether all the
 * tokens lie within snapSensitivity of one another. If they do not, finishing is disabled, the
 * bars spread apart, the tokens stop taking drags and the fill empties. If they do, neighbouring
 * tokens are snapped to equal heights, and finishing is allowed when every bar is marked snapped.
 * The fill then moves to the first token and the bars close up. Token drags grow the fill until
 * ClearLevel latches IsCleared.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL25
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField] private FillToken fillToken;   // backgorund position
        [SerializeField] private RectTransform sizeGuideWidth;
        [SerializeField] private RectTransform sizeGuideHeight;

        /// <summary>
        /// Maximum difference in the tokens' anchored y for them to count as aligned.
        /// </summary>
        [SerializeField] private float snapSensitivity = 20.0f;

        private MainLogic levelData;

        private HorizontalLayoutGroup layout;

        public bool IsPossibleFinish { get; private set; }
        public bool IsCleared { get; private set; }

        private BarGroup[] barList;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            layout = GetComponent<HorizontalLayoutGroup>();
            barList = GetComponentsInChildren<BarGroup>();

            foreach (BarGroup bar in barList)
            {
                bar.Initialize(this, sizeGuideHeight.rect.height);
            }

            if (fillToken != null)
            {
                Vector2 size = new Vector2();
                size.x = sizeGuideWidth.rect.width;
                // Example: a width of 600, spacing of 5 and 4 bars give (600 - 15) / 4 = 146.25
                // per bar.
                size.y = (sizeGuideWidth.rect.width - layout.spacing * (barList.Length - 1)) / barList.Length;

                fillToken.Initialize(this, size);
            }
        }

        /// <summary>
        /// Fill only grows after the bars are aligned and before the level is cleared.
        /// </summary>
        public void UpdateFillTokenScale(float offset)
        {
            if (IsCleared)
                return;

            if (!IsPossibleFinish)
                return;

            if (fillToken != null)
                fillToken.UpdateScale(offset);
        }

        public void ClearLevel()
        {
            if (levelData != null)
                levelData.ClearLevel();

            IsCleared = true;
        }

        public void CheckSnapBars()
        {
            if (IsCleared)
                return;

            // 1. check first bar is snap to parent bar
            if (!IsAllSnapBar())
            {
                // 1. if not set FillToken is not Possible
                IsPossibleFinish = false;

                // 2. and update layout spacing
                UpdateBarSpacing();

                // 3. update bars can drag
                UpdateTokenRayCast();

                // 4. also reset fill token animation
                if (fillToken != null)
                    fillToken.ResetScale();

                return;
            }

            // 2. all bars snap are true
            // set fill token position to bar position

            BarGroup beforeBar = null;
            
            // Walks adjacent pairs. A bar within snapSensitivity of the previous one is moved to
            // that bar's position, and both are marked. Example with a sensitivity of 20 and
            // positions 100, 110, 112: bar 1 snaps to 100, then bar 2 has a gap of 12 and also
            // snaps to 100. With a single bar, nothing is ever marked, so finishing stays off.
            for (int i = 0; i < barList.Length; i++)
            {
                barList[i].IsSnapped = false;

                if (beforeBar == null)
                {
                    beforeBar = barList[i];
                    continue;
                }
                
                float gap = Mathf.Abs(barList[i].GetTokenPos() - beforeBar.GetTokenPos());

                if (gap <= snapSensitivity)
                {
                    barList[i].SnapPos(beforeBar.GetTokenPos());
                    beforeBar.IsSnapped = true;
                    barList[i].IsSnapped = true;
                }
                else
                {
                    beforeBar.IsSnapped = false;
                }

                beforeBar = barList[i];
            }

            // IsPossibleFinish is set first because the three calls after it read it.
            IsPossibleFinish = IsAllSnappedBar();
            UpdateTokenRayCast();
            UpdateFillTokenPos();
            UpdateBarSpacing();
        }

        private bool IsAllSnapBar()
        {
            // Uses the first token position as the reference for every later bar. A reference of
            // exactly 0 counts as unset, so the next bar becomes the reference instead.
            float beforePos = 0.0f;

            for (int i = 0; i < barList.Length; i++)
            {
                if (beforePos.Equals(0.0f))
                {
                    beforePos = barList[i].GetTokenPos();
                    continue;
                }

                float gap = Mathf.Abs(barList[i].GetTokenPos() - beforePos);
                if (gap > snapSensitivity)
                    return false;
            }

            return true;
        }

        private void UpdateTokenRayCast()
        {
            foreach (BarGroup bar in barList)
            {
                bar.UpdateRayCast(IsPossibleFinish);
            }
        }

        private void UpdateFillTokenPos()
        {
            if (!IsPossibleFinish)
                return;

            if (barList.Length < 1)
                return;

            // Places the fill at the world y of the first bar's token.
            if (fillToken != null)
                fillToken.SnapPos(barList[0].GetWorldTokenPos());
        }

        private void UpdateBarSpacing()
        {
            if (layout != null)
            {
                // Zero spacing joins the bars visually once they are aligned; 5 keeps them apart
                // otherwise.
                if (IsPossibleFinish)
                    layout.spacing = 0.0f;
                else
                    layout.spacing = 5.0f;
            }
        }

        /// <summary>
        /// An empty list counts as all snapped.
        /// </summary>
        private bool IsAllSnappedBar()
        {
            foreach (BarGroup bar in barList)
            {
                if (!bar.IsSnapped)
                    return false;
            }

            return true;
        }
    }
}
