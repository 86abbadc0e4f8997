/*
 * Sits between the level's MainLogic and its Blind. It hands itself to the blind, passes the
 * blind's clear report up to MainLogic, and supplies the play-area size read from two guide
 * rectangles.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL1
{
	public class SolveData : MonoBehaviour
	{
        #region [Exposed Members]

        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private Blind blind;

        #endregion

        #region [Private Members]

        private MainLogic levelData;

        #endregion

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(blind != null)
            {
                blind.Initialize(this);
            }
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
            // Width is read from guideWidth and height from guideHeight, so each guide sets one
            // axis.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
