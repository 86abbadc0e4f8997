/*
 * Links MainLogic to the tile group. Initialize stores the MainLogic and initializes the
 * TileGroup, and ClearEvent passes the group's success on to MainLogic. GetParentSize reads width
 * and height from two guide rects assigned in the editor, so both must be set before it is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL68
{
    public class SolveData : MonoBehaviour
    {
        #region Editor

        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private TileGroup tileGroup;

        #endregion

        #region Custom Values

        private MainLogic levelData;

        #endregion

        #region Initiator

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (tileGroup != null) { tileGroup.Initialize(this); }
        }

        public void ClearEvent()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        #endregion
    }
}
