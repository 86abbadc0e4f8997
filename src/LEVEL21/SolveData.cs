/*
 * Wires up level 21 and relays its events. Initialize hands the blind, the moving circle and both
 * block areas a reference back to this object. UpdateCurtain forwards block-area presses to the
 * circle. ClearEvent, called by the blind when it finishes, fades both circles, plays the clear
 * sound and, half a second later, tells MainLogic.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL21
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
        private Blind blind;

        [SerializeField]
        private CircleMoving moveCircle;

        [SerializeField]
        private CircleSwitch switchCircle;

        [SerializeField]
        private BlockTouch leftArea;

        [SerializeField]
        private BlockTouch rightArea;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            this.levelData = logic;

            if (this.blind != null)
            {
                this.blind.Initialize(this);

                // The circle is set up only when a blind exists, since it drives that blind's
                // state.
                if (this.moveCircle != null)
                {
                    this.moveCircle.Initialize(this, this.blind);
                }
            }

            if (this.leftArea != null)
            {
                this.leftArea.Initialize(this);
            }

            if (this.rightArea != null)
            {
                this.rightArea.Initialize(this);
            }
        }

        public void UpdateCurtain(bool value)
        {
            if (this.moveCircle != null)
            {
                // Both flags are set together: a press on a block area counts both as holding the
                // circle and as touching a block, so the curtain rises while it is held.
                this.moveCircle.isTouchBlock = this.moveCircle.isPushed = value;
            }
        }

        public void ClearEvent()
        {
            if (this.moveCircle != null)
            {
                this.moveCircle.Success();
            }

            if (this.switchCircle != null)
            {
                this.switchCircle.Success();
            }

            PlaySceneController.Instance.ClearSound();
            // Invoke looks up ClearLevel by name, so the string must match.
            Invoke("ClearLevel", 0.5f);
        }

        private void ClearLevel()
        {
            if (this.levelData != null)
            {
                this.levelData.ClearEvent();
            }
        }

        /// <summary>
        /// The blind reads this in its own Initialize, so both guides must be assigned before then.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(this.guideWidth.rect.width, this.guideHeight.rect.height);
        }
    }
}
