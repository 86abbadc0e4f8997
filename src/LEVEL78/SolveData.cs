/*
 * Wires level 78's clock parts to the level. Initialize stores MainLogic and initializes the
 * ClockBaseGroup and the ClockGroup, each only if assigned. ClearEvent flashes the background
 * white and fades it back to its prior color over one second, forwards the clear to the clock
 * bases, and then tells MainLogic. GetParentSize reports the layout area from two guide rects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL78
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private ClockBaseGroup clockBaseGroup;
        [SerializeField] private ClockGroup clockGroup;
        [SerializeField] private Image background;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(clockBaseGroup != null)
            {
                clockBaseGroup.Initialize(this);
            }
            
            if(clockGroup != null)
            {
                clockGroup.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if(background != null)
            {
                // Killing first stops any running tween; the color read next is whatever the
                // background shows at that moment, and it becomes the fade target.
                background.DOKill();
                Color originColor = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;
                background.DOColor(originColor, 1f);
            }
            
            if(clockBaseGroup != null)
            {
                clockBaseGroup.ClearEvent();
            }

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width comes from guideWidth and height from guideHeight; neither is null-checked, so
            // both must be assigned before this is called.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
