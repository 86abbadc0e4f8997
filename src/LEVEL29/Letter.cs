/*
 * Implements a draggable letter tile. Pointer down records the world pointer position and plays a
 * click, and each drag moves the tile by the pointer's world delta. On release it raycasts at its
 * own position, and if it is over a collider named "Goal" that has a Goal component, it hands
 * itself to that goal. It then hides itself and asks SolveData to check for a clear. ResetData
 * puts it back at the anchored position saved by Initialize.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL29
{
    public class Letter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// Goal compares this text against "O", "N" and "F".
        /// </summary>
        public string LetterString;

        public bool IsUsed { get; private set; }

        private SolveData solveData;

        private RectTransform rect;
        /// <summary>
        /// Captured once in Initialize and restored by ResetData.
        /// </summary>
        private Vector2 originPos;
        /// <summary>
        /// World-space pointer position from the previous pointer event, used to compute drag
        /// deltas.
        /// </summary>
        private Vector3 prevTouchPos;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();

            if (rect != null)
                originPos = rect.anchoredPosition;
        }

        private void UpdatePos(Vector2 pos)
        {
            if (rect != null)
            {
                var offset = new Vector3(pos.x, pos.y, 0f);
                // Moves the world position, not the anchored one; the z offset is always zero.
                rect.position += offset;
            }
        }

        private void SetUsed()
        {
            IsUsed = true;

            // Deactivating stops further pointer events. IsUsed must be true before CheckClear,
            // which requires every letter to be used.
            gameObject.SetActive(false);

            // IMPORTANTE -> Check All Letter are Used or not
            if (solveData != null)
                solveData.CheckClear();
        }

        public void ResetData()
        {
            IsUsed = false;

            if (rect != null)
                rect.anchoredPosition = originPos;

            gameObject.SetActive(true);
        }

        private void UpdateRay()
        {
            if (IsUsed)
                return;

            if (rect != null)
            {
                // A zero-direction ray tests only the point at the letter's position. The debug
                // ray only draws in the editor view.
                var hit = Physics2D.Raycast(rect.position, Vector2.zero);
                Debug.DrawRay(rect.position, new Vector3(0f, 0f, 100f), Color.red, 10000f);

                if (hit.collider && hit.collider.name.Equals("Goal"))
                {
                    var goal = hit.collider.GetComponent<Goal>();

                    if (goal != null)
                    {
                        // The goal is updated before SetUsed, so its CompleteType is current when
                        // CheckClear evaluates GoalGroup.IsSuccess.
                        goal.UpdateString(this);
                        SetUsed();
                    }

                    // Handle Data only on Goal Part
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Uses Input.mousePosition rather than the event data, in world space via the main
            // camera.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (!IsUsed)
                BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UpdateRay();
        }

        public void OnDrag(PointerEventData eventData)
        {
            var currentTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // For example, previous (1, 2, 0) and current (1.5, 2.5, 0) move the tile by (0.5,
            // 0.5).
            var tempOffset = currentTouchPos - prevTouchPos;

            UpdatePos(tempOffset);

            // Stored as the base for the next drag delta.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
