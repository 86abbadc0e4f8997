/*
 * Makes one vertical bar draggable and owns the single BlankToken found beneath it. Dragging the
 * bar moves its token up or down by the mouse's pixel delta. Releasing asks SolveData to re-check
 * how the bars line up. The token's own sideways drags come back through UpdateFillTokenScale.
 * SolveData writes IsSnapped during its alignment pass.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL25
{
    public class BarGroup : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        private SolveData solveData;
        private BlankToken token;
        private RectTransform rect;

        private Vector3 prevTouchPos;

        public bool IsSnapped { get; set; }

        /// <summary>
        /// screenheight is passed on so the token can compute its vertical clamp limits.
        /// </summary>
        public void Initialize(SolveData solve, float screenheight)
        {
            solveData = solve;

            token = GetComponentInChildren<BlankToken>();
            rect = GetComponent<RectTransform>();

            if (token != null)
                token.Initialize(this, screenheight);
        }

        /// <summary>
        /// Turns the token's raycast target on or off, which decides whether the token receives its
        /// own drags.
        /// </summary>
        public void UpdateRayCast(bool value)
        {
            if (token != null)
                token.UpdateRayCast(value);
        }

        public void UpdateFillTokenScale(float offset)
        {
            if (solveData != null)
                solveData.UpdateFillTokenScale(offset);
        }

        public void SnapPos(float pos)
        {
            if (token != null)
                token.SetPos(pos);
        }

        public float GetTokenPos()
        {
            if (token != null)
                return token.GetPos();

            return 0.0f;
        }

        public float GetWorldTokenPos()
        {
            if (token != null)
                return token.GetWorldPos();

            return 0.0f;
        }

        /// <summary>
        /// Returns the width of this bar's own RectTransform, or 0 when it has none.
        /// </summary>
        public float GetTokenSize()
        {
            if (rect != null)
                return rect.rect.width;

            return 0.0f;
        }

        /// <summary>
        /// Mirrors SolveData.IsPossibleFinish, and is false without a SolveData.
        /// </summary>
        public bool IsAllowTokenDrag()
        {
            if (solveData != null)
                return solveData.IsPossibleFinish;

            return false;
        }

        #region Pointer Event

        public void OnPointerDown(PointerEventData eventData)
        {
            // Input.mousePosition is in screen pixels, so every delta in OnDrag is measured in
            // pixels.
            prevTouchPos = Input.mousePosition;
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            prevTouchPos = Vector3.zero;

            if (solveData != null)
                solveData.CheckSnapBars();
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Only the vertical pixel delta is kept. Example: the mouse moving from y 300 to y 320
            // sends (0, 20), which the token adds directly to its world position.
            Vector3 pos = Input.mousePosition - prevTouchPos;

            if (token != null)
            {
                Vector2 dir = new Vector2(0, pos.y);
                token.UpdatePos(dir);
            }

            prevTouchPos = Input.mousePosition;
        }

        #endregion
    }
}
