/*
 * A UI triangle the player drags into a corner target. Initialize must run first: it caches the
 * RectTransform and Image and computes targetPos from the rect size and anchorType. Select stores
 * the pointer start, Drag moves the piece by the world-space pointer delta, and UnSelect sets
 * IsSnap and asks SolveData to re-check all pieces. SnapToTarget places the piece exactly on
 * targetPos, disables its collider and tints it blue.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL46
{
    public class Triangle : MonoBehaviour
    {
        [SerializeField] private ANCHORTYPE anchorType;
        /// <summary>
        /// Half-width of the open snap window, in anchored-position units, applied separately to x
        /// and y.
        /// </summary>
        [SerializeField] private float snapPos = 15f;

        private SolveData solveData;

        private RectTransform rect;
        private Image image;
        private Vector2 targetPos;

        private Vector3 prevTouchPos;
        public bool IsSnap { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            UpdatePosProperties();
        }

        /// <summary>
        /// targetPos.x is half the rect's height and targetPos.y half its width, with signs set by
        /// the corner; for a 100-wide, 200-tall rect with RIGHT_BOTTOM this gives (100, -50). An
        /// anchorType that matches none of the four cases leaves targetPos unchanged.
        /// </summary>
        private void UpdatePosProperties()
        {
            if (rect != null)
            {
                if (anchorType == ANCHORTYPE.RIGHT_TOP)
                {
                    targetPos.x = rect.rect.height / 2f;
                    targetPos.y = rect.rect.width / 2f;
                }

                if (anchorType == ANCHORTYPE.RIGHT_BOTTOM)
                {
                    targetPos.x = rect.rect.height / 2f;
                    targetPos.y = (rect.rect.width / 2f) * -1f;
                }

                if (anchorType == ANCHORTYPE.LEFT_TOP)
                {
                    targetPos.x = (rect.rect.height / 2f) * -1f;
                    targetPos.y = rect.rect.width / 2f;
                }

                if (anchorType == ANCHORTYPE.LEFT_BOTTOM)
                {
                    targetPos.x = (rect.rect.height / 2f) * -1f;
                    targetPos.y = (rect.rect.width / 2f) * -1f;
                }
            }
        }

        private void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
            }
        }

        /// <summary>
        /// The bounds are strict: with targetPos (100, -50) and snapPos 15, x must lie in (85, 115)
        /// and y in (-65, -35), so x exactly 85 clears IsSnap. Without a rect, IsSnap keeps its old
        /// value.
        /// </summary>
        private void CheckSnap()
        {
            if (rect != null)
            {
                if (rect.anchoredPosition.x > targetPos.x - snapPos)
                {
                    if (rect.anchoredPosition.x < targetPos.x + snapPos)
                    {
                        if (rect.anchoredPosition.y > targetPos.y - snapPos)
                        {
                            if (rect.anchoredPosition.y < targetPos.y + snapPos)
                            {
                                IsSnap = true;
                                return;
                            }
                        }
                    }
                }

                IsSnap = false;
            }
        }

        public void SnapToTarget()
        {
            if (rect != null)
            {
                rect.anchoredPosition = targetPos;
                GetComponent<PolygonCollider2D>().enabled = false;
                if (image != null)
                {
                    image.color = ColorController.Instance.COLOR_BLUE;
                }
            }
        }

        public void Select(BaseEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void UnSelect(BaseEventData eventData)
        {
            CheckSnap();
            if (solveData != null)
            {
                solveData.CheckAllSnap();
            }
        }

        public void Drag(BaseEventData eventData)
        {
            // The delta is taken in world space and added to rect.position; re-reading the pointer
            // afterwards keeps each call incremental.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
            UpdatePos(pos);
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
