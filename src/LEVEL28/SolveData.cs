/*
 * Runs level 28: input from TouchInput resizes the center circle, and when input ends with the
 * circle at full size the level clears one second later. Initialize hooks up TouchInput and gives
 * the circle a target size equal to this object's rect diagonal.
 */
using UnityEngine;

namespace LEVEL28
{
    public class SolveData : MonoBehaviour
    {
    #region Private Variables

        [SerializeField] private Circle centerCircle;

        private MainLogic levelData;
        private TouchInput touchInput;
        private RectTransform rect;
        private bool IsDone;

        #endregion
        #region Initialization

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            touchInput = GetComponent<TouchInput>();
            rect = GetComponent<RectTransform>();

            if (touchInput != null)
            {
                touchInput.Initialize(this);
            }

            // The target is the rect's diagonal, so at full size the circle spans it corner to
            // corner; a 1080 by 1920 rect gives about 2203.
            if (rect != null)
            {
                // Calculate Width Circle Size
                float width = Mathf.Sqrt(rect.rect.width * rect.rect.width + rect.rect.height * rect.rect.height);

                // Center Circle
                if (centerCircle != null)
                {
                    centerCircle.Initialize(this, width);
                }
            }
        }

        #endregion
        #region Logic Function

        public void UpdateCircle(float offset)
        {
            if (centerCircle != null)
            {
                // Once the circle is at full size, further input is ignored, so it cannot shrink
                // back.
                if (centerCircle.IsDone)
                {
                    return;
                }
                centerCircle.UpdateSize(offset);
            }
        }

        public void CheckClear()
        {
            if (IsDone)
            {
                return;
            }

            // Called on every frame with fewer than two touches; IsDone keeps the delayed
            // ClearLevel from being scheduled twice.
            if (IsCircleDone())
            {
                IsDone = true;
                Invoke("ClearLevel", 1f);
            }
        }

        private bool IsCircleDone()
        {
            if (centerCircle != null)
            {
                return centerCircle.IsDone;
            }
            return false;
        }

        private void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearLevel();
            }
        }

        #endregion
    }
}
