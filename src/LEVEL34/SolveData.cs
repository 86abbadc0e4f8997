/*
 * Links the level's MainLogic to its shape group and blind: Initialize stores the logic and passes
 * this object to each child that is assigned. ClearEvent calls the scene controller's ClearSound
 * and then shows the blind. ClearLevel forwards to the stored MainLogic, and GetParentSize gives
 * callers the play area size.
 */
using UnityEngine;

namespace LEVEL34
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private ShapeGroup shapeGroup;
        [SerializeField]
        private Blind blind;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (shapeGroup != null)
                shapeGroup.Initialize(this);
            if (blind != null)
                blind.Initialize(this);
        }

        public void ClearEvent()
        {
            PlaySceneController.Instance.ClearSound();
            if (blind != null)
                blind.ShowBlind();
        }

        public void ClearLevel()
        {
            if (levelData != null)
                levelData.ClearEvent();
        }

        /// <summary>
        /// Width comes from guideWidth and height from guideHeight; neither guide is null-checked,
        /// so both must be assigned.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
