/*
 * Coordinates the level's boxes, blind and dot. Dragging DragBox moves StaticBox the opposite way,
 * and releasing DragBox enables touch on StaticBox only when its centre lies over the dot.
 * Rotating StaticBox then slides the blind through UpdateblindPos. Releasing StaticBox calls
 * CheckClear, which clears the level when the blind is fully in, or otherwise resets the rotation
 * and the blind. IsDone is set on clear so StaticBox ignores later releases.
 */
using UnityEngine;

namespace LEVEL48
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Elements]")]
        [SerializeField] private GameObject targetDot;
        [SerializeField] private StaticBox staticBox;
        [SerializeField] private DragBox dragBox;
        [SerializeField] private Blind blind;

        private MainLogic levelData;
        public bool IsDone { get; private set; }

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if (staticBox != null)
            {
                staticBox.Initialize(this);
            }

            if (dragBox != null)
            {
                dragBox.Initialize(this);
            }

            if (blind != null)
            {
                blind.Initialize(this);
            }
        }

        public void UpdateBoxPos(Vector2 offset)
        {
            if (staticBox != null)
            {
                staticBox.UpdatePos(offset * -1f);    // move as reversed distance;
            }

            if (dragBox != null)
            {
                dragBox.UpdatePos(offset); 
            }
        }

        /// <summary>
        /// A failed check also resets the rotation progress and the blind, so moving the box off
        /// the dot discards any rotation done there.
        /// </summary>
        public void CheckSnapStaticBox()
        {
            if (staticBox != null)
            {
                if (IsPossibleSnapStaticBox())
                {
                    staticBox.AllowTouch();
                }
                else
                {
                    staticBox.DisAllowTouch();   // init
                }
            }
        }

        private bool IsPossibleSnapStaticBox()
        {
            if (staticBox != null)
            {
                return staticBox.IsCollapseToDot();
            }
            // Without a static box this returns true, but CheckSnapStaticBox only calls it when
            // one exists.
            return true;
        }

        public void UpdateblindPos(float angle)
        {
            if (blind != null)
            {
                // The accumulated angle is divided by four, so 2000 degrees of counted rotation
                // move the blind 500 units.
                blind.UpdatePos(angle / 4f);   // for Calm Adjust
            }
        }

        public void ResetBlindPos()
        {
            if (blind != null)
            {
                blind.ResetBlindPos();
            }
        }

        public void CheckClear()
        {
            if (IsClear())
            {
                ClearEvent();
            }
            else
            {
                if (staticBox != null)
                {
                    staticBox.ResetAngle();
                }
            }
        }

        private bool IsClear()
        {
            // Without a blind the level can never clear.
            if (blind != null)
            {
                return blind.IsDone;
            }
            return false;
        }

        public void ClearEvent()
        {
            // Set first, so later StaticBox releases return early.
            IsDone = true;

            if (targetDot != null)
            {
                targetDot.gameObject.SetActive(false);
            }

            if (staticBox != null)
            {
                staticBox.Success();
            }

            if (dragBox != null)
            {
                dragBox.Success();
            }

            PlaySceneController.Instance.ClearSound();

            ClearLevel();
        }

        public void ClearLevel()
        {
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// Width and height come from two separate guide rects; Blind uses x as its slide distance.
        /// </summary>
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
