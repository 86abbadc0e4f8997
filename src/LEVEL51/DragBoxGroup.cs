/*
 * Runs the two-phase puzzle for the two box halves. In the first phase, drags on the move mask
 * move the whole group. A release with the left half over "Trigger_Top" seats both halves, swaps
 * the move mask for the slice mask and sets IsReadyForSplit. In the second phase, drag deltas are
 * summed, and a mostly vertical stroke marks the right half sliced and nudges it aside. Success
 * comes from the seated half and colours both halves, and FinishBlind hands on to
 * SolveData.BeginBlind.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL51
{
    public class DragBoxGroup : MonoBehaviour
    {
        private SolveData solveData;
        [SerializeField] private DragBoxTouch moveTouchMask;
        [SerializeField] private DragBoxTouch sliceTouchMask;
        [SerializeField] private DragBox leftBox;
        [SerializeField] private DragBox rightBox;
        private RectTransform rect;
        private Vector2 prevTouchPos;
        private bool IsReadyForSplit { get; set; }
        /// <summary>
        /// Measured in screen pixels, like eventData.delta. A slice needs at least this much
        /// vertical travel and at most a third of it horizontally.
        /// </summary>
        [SerializeField] private float sliceLength = 90f;
        /// <summary>
        /// Running sum of absolute x and y drag deltas for one stroke; it is reset after every
        /// release in the second phase.
        /// </summary>
        private Vector2 CurrentSliceLength { get; set; }

        public float Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            if (moveTouchMask != null)
            {
                moveTouchMask.Initialize(this);
            }

            if (sliceTouchMask != null)
            {
                sliceTouchMask.Initialize(this);
            }

            var height = 0f;

            if (leftBox != null)
            {
                leftBox.Initialize(this, true);
                // The left half's height is returned to SolveData and becomes the blind's offset.
                // It is 0 if leftBox is unassigned.
                height = leftBox.GetHeight();
            }

            if (rightBox != null)
            {
                rightBox.Initialize(this, false);
            }

            return height;
        }

        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                var posoffset = new Vector3(offset.x, offset.y, 0f);
                rect.position += posoffset;
            }
        }

        private void CheckReadySplit()
        {
            if (leftBox && rightBox)
            {
                var rays = Physics2D.RaycastAll(leftBox.GetPosition(), Vector2.zero);

                foreach (var ray in rays)
                {
                    if (ray.collider && ray.collider.name.Equals("Trigger_Top"))
                    {
                        var toprect = ray.collider.GetComponent<RectTransform>();
                        if (toprect != null)
                        {
                            // The same world offset is given to both halves, so they keep their
                            // spacing while seated.
                            var posoffset = toprect.position - leftBox.GetPosition();
                            leftBox.UpdateSnapPos(posoffset, toprect.sizeDelta);
                            rightBox.UpdateSnapPos(posoffset, toprect.sizeDelta);
                        }

                        if (moveTouchMask != null)
                        {
                            // After this swap, input reaches the group only through the slice
                            // mask.
                            moveTouchMask.gameObject.SetActive(false);
                        }

                        if (sliceTouchMask != null)
                        {
                            sliceTouchMask.gameObject.SetActive(true);
                        }

                        IsReadyForSplit = true;
                        break;
                    }
                }
            }
        }

        public void Success()
        {
            if (leftBox != null)
            {
                leftBox.Success();
            }

            if (rightBox != null)
            {
                rightBox.Success();
            }
            // The clear sound plays here in this level, when the right half is seated.
            PlaySceneController.Instance.ClearSound();
        }

        public void FinishBlind()
        {
            if (solveData != null)
            {
                solveData.BeginBlind();
            }
        }

        #region Event

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!IsReadyForSplit)
            {
                CheckReadySplit();
            }
            else
            {
                // Example with sliceLength 90: a stroke totalling (25, 120) passes, since 25 ≤ 30
                // and 120 ≥ 90, while (40, 120) fails. After a failed stroke the mask stays
                // active, so another stroke can be tried.
                if (CurrentSliceLength.x <= sliceLength / 3f && CurrentSliceLength.y >= sliceLength)
                {
                    if (sliceTouchMask != null)
                    {
                        sliceTouchMask.gameObject.SetActive(false);
                    }

                    if (rightBox != null)
                    {
                        rightBox.IsSliced = true;
                        rightBox.SplitBox();
                    }
                }

                CurrentSliceLength = Vector2.zero;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsReadyForSplit)
            {
                // Absolute values mean a back-and-forth stroke adds up instead of cancelling out.
                CurrentSliceLength += new Vector2(Mathf.Abs(eventData.delta.x), Mathf.Abs(eventData.delta.y));
            }
            else
            {
                var dragoffset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3) prevTouchPos;
                UpdatePos(dragoffset);
            }

            // Refreshed in both phases, so a drag in the first phase always moves from the latest
            // pointer position.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
