/*
 * Links level 79's pieces to MainLogic; Initialize passes this object to PieceGroup. When the root
 * piece settles, SuccessFlash flashes the background white, fades it back over one second and
 * plays the clear sound. Only when that fade completes does ClearEvent run, growing the root and
 * telling MainLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL79
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private Image background;
        [SerializeField] private PieceGroup pieceGroup;
        
        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(pieceGroup != null)
            {
                pieceGroup.Initialize(this);
            }
        }

        public void SuccessFlash()
        {
            if(background != null)
            {
                // Killing first means the color read next is whatever the background currently
                // shows, and it becomes the fade target.
                background.DOKill();
                Color originColor = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;
                // ClearEvent is reached only through this completion, one second after the flash
                // starts.
                background.DOColor(originColor, 1f).OnComplete(ClearEvent);
            }

            PlaySceneController.Instance.ClearSound();
        }

        public void ClearEvent()
        {
            if(pieceGroup != null)
            {
                pieceGroup.ClearEvent();
            }

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Neither guide rect is null-checked, so both must be assigned before this is called.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
