/*
 * Connects the parts of level 51. Initialize sets up the drag group first, because the height it
 * returns becomes the offset the blind starts from. BeginBlind starts the blind and hides the
 * group, the static box and both triggers. ClearLevel passes on to MainLogic. GetParentSize reads
 * the width from one guide and the height from another.
 */
using UnityEngine;

namespace LEVEL51
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField] private DragBoxGroup dragBoxGroup;
        [SerializeField] private Blind blind;
        [SerializeField] private GameObject staticBox;
        [SerializeField] private GameObject triggerTop;
        [SerializeField] private GameObject triggerBottom;
        private MainLogic levelData;
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            var offset = 0f;
            if (dragBoxGroup != null)
            {
                // Must run before the blind is initialized; if the group is missing, the offset
                // stays 0.
                offset = dragBoxGroup.Initialize(this);
            }

            if (blind != null)
            {
                blind.Initialize(this, offset);
            }
        }

        public void BeginBlind()
        {
            if (blind != null)
            {
                blind.BeginBlind();
            }

            if (dragBoxGroup != null)
            {
                // The triggers are hidden along with the boxes, so no further point tests can hit
                // them while the blind runs.
                dragBoxGroup.gameObject.SetActive(false);
            }

            if (staticBox != null)
            {
                staticBox.SetActive(false);
            }

            if (triggerTop != null)
            {
                triggerTop.SetActive(false);
            }

            if (triggerBottom != null)
            {
                triggerBottom.SetActive(false);
            }
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Both guides must be assigned; only the width guide's width and the height guide's
            // height are used.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
