/*
 * The box the player must rotate to slide the blind in. Its collider starts disabled, so it gets
 * pointer events only after SolveData calls AllowTouch, and its position follows DragBox mirrored
 * through UpdatePos. Each drag turns it by an offset from GameConfig.GetAngleOffset. The first 360
 * degrees of absolute turning only count down currentPreAngle; further turning accumulates in
 * currentAngle and is sent to SolveData to move the blind. ResetAngle and DisAllowTouch both
 * return the blind and both counters to their starting state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL48
{
    public class StaticBox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private RectTransform rect;
        private Image image;
        private Collider2D targetCollider;

        private Vector2 prevTouchPos;
        /// <summary>
        /// currentAngle is the rotation counted after the warm-up; currentPreAngle is the warm-up
        /// still left, starting at 360.
        /// </summary>
        private float currentAngle;
        private float currentPreAngle = 360f;

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            targetCollider = GetComponent<Collider2D>();
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        public void SyncPos(Vector3 targetpos)
        {
            if (rect != null)
            {
                rect.position = targetpos;
            }
        }

        public void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
            }
        }

        private void UpdateAngle(float offset)
        {
            if (rect != null)
            {
                // The new angle is built from the current local z plus offset, so offsets add up
                // across drags.
                rect.localRotation = Quaternion.Euler(0f, 0f, rect.localEulerAngles.z + offset);
            }
        }

        public void ResetAngle()
        {
            if (rect != null)
            {
                rect.localRotation = Quaternion.Euler(Vector3.zero);
            }

            if (solveData != null)
            {
                solveData.ResetBlindPos();
            }

            currentAngle = 0f;
            currentPreAngle = 360f;
        }

        public void AllowTouch()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }

        public void DisAllowTouch()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }

            if (solveData != null)
            {
                solveData.ResetBlindPos();
            }

            currentAngle = 0f;
            currentPreAngle = 360f;
        }

        public bool IsCollapseToDot()
        {
            if (rect != null)
            {
                // A zero-direction RaycastAll collects every collider at the box's world position;
                // any one named exactly Dot counts.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.name.Equals("Dot"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Success()
        {
            if (image != null)
            {
                Color clearPrevColor = image.color;
                clearPrevColor.a = 0f;

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(clearPrevColor, 1f);
            }
        }

        #region ==== EventSystem Listener (IPointerDownHandler...) ====
        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (solveData != null)
            {
                // Once the level is solved, releases are ignored so the clear sequence does not
                // run again.
                if (solveData.IsDone)
                {
                    return;
                }

                solveData.CheckClear();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            float angle = GameConfig.GetAngleOffset(Camera.main.ScreenToWorldPoint(eventData.position), prevTouchPos, rect.position);
            UpdateAngle(angle);

            // Warm-up uses absolute values, so turning either way counts. An overshoot is dropped:
            // with 5 degrees left, a 10-degree offset sets currentPreAngle to 0 and adds nothing
            // to currentAngle.
            if (currentPreAngle > 0f)
            {
                currentPreAngle -= Mathf.Abs(angle);
                if (currentPreAngle <= 0f)
                {
                    currentPreAngle = 0f;
                }
            }
            else
            {
                // Offsets are negated, so three drags of -10 raise currentAngle to 30 and move the
                // blind by 30 / 4 = 7.5; turning the other way lowers it and can pull the blind
                // back.
                currentAngle += angle * -1f;
                if (solveData != null)
                {
                    solveData.UpdateblindPos(currentAngle);
                }
            }

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
    }
}
