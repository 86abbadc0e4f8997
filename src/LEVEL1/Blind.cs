/*
 * A square blind that grows by one cell per click until it fills a square set by the parent
 * height, then reports the clear through SolveData. Initialize must run first, because it caches
 * the components and works out the cell and target sizes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using BraviDex;

namespace LEVEL1
{
	public class Blind : MonoBehaviour, IPointerClickHandler
	{
        #region [Exposed Members]



        #endregion

        #region [Private Members]

        SolveData solveData;

        RectTransform rect;
        Image image;

        int sizeLevel = 1;

        Vector2 targetSize;
        Vector2 cellSize;

        bool IsDone;

        #endregion

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            // The cell is one seventh of the parent height and is used for both axes. With height
            // 700 the cell is 100 by 100 and the target is 700 by 700.
            cellSize.x = solveData.GetParentSize().y / 7f;
            cellSize.y = cellSize.x;

            targetSize.x = solveData.GetParentSize().y;
            targetSize.y = targetSize.x;

            if (rect != null)
            {
                // Set Size
                rect.sizeDelta = cellSize;
            }
        }

        void UpdateSize()
        {
            if (rect != null)
            {
                Vector2 newsize = cellSize * sizeLevel;

                rect.sizeDelta = newsize;

                // With a 100 cell, the sixth click makes sizeLevel 7 and the width 700, which
                // reaches the target. The size is then clamped to the target and the level is
                // reported done.
                if (rect.sizeDelta.x >= targetSize.x)
                {
                    rect.sizeDelta = targetSize;
                    IsDone = true;
                }
            }

            if (IsDone == true && solveData != null)
            {
                solveData.ClearLevel();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(image != null)
            {
                image.DOKill();

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            // The white-to-red flash above still plays after the blind is done; only the growth
            // and the click sound stop.
            if (IsDone == true)
            {
                return;
            }

            ++sizeLevel;

            UpdateSize();

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
    }
}
