/*
 * Passes level 8's setup from MainLogic to BoxGroup and relays BoxGroup's finished success
 * sequence back to MainLogic.ClearEvent.
 */
using UnityEngine;

namespace LEVEL8
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private BoxGroup boxGroup;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(boxGroup != null)
            {
                boxGroup.Initialize(this);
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
            // Neither guide rect is null-checked, so both must be assigned before this is called.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
