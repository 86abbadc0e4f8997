/*
 * A draggable number tile. Pointer down records the touch in world space, and each drag moves the
 * tile by the world-space change between events. On pointer up it point-tests its position for a
 * collider named Goal and hands itself to that Goal, or leaves its serialized goal when dropped
 * elsewhere. The Goal later calls UpdateSuccess to animate a matched tile to its anchor, and
 * NumberGroup calls ResetPos and UpdateRemove. Initialize must run first, since it caches the
 * RectTransform and start position.
 */
using BraviDex;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL56
{
    public class Number : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField] private Text innerNumber;
        [SerializeField] private Goal targetGoal;
        private RectTransform rect;
        public int NumberCount;
        public bool IsMatched { get; set; }

        /// <summary>
        /// Last pointer position in world space, refreshed on every drag event.
        /// </summary>
        private Vector2 prevTouchPos;

        private Vector3 originPos;

        public void Initialize(NumberGroup group)
        {
            rect = GetComponent<RectTransform>();

            if (rect != null)
            {
                // Start position recorded at initialization; ResetPos returns the tile here.
                originPos = rect.position;
            }

            if (innerNumber != null)
            {
                innerNumber.text = NumberCount.ToString();
            }
        }

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                rect.position += new Vector3(offset.x, offset.y, 0f);
            }
        }

        public void ResetPos()
        {
            if (rect != null)
            {
                rect.position = originPos;
            }
        }

        private void UpdateSnapToGoal()
        {
            if (rect != null)
            {
                bool isSnapping = false;
                // A ray with zero direction acts as a point test at the tile's centre and returns
                // every 2D collider under it.
                RaycastHit2D[] hit = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D item in hit)
                {
                    // Only the first collider named Goal counts. The search stops there even if it
                    // lacks a RectTransform or Goal component.
                    if (item.collider && item.collider.name.Equals("Goal"))
                    {
                        RectTransform otherRect = item.collider.GetComponent<RectTransform>();
                        if (otherRect != null)
                        {
                            Goal goal = item.collider.GetComponent<Goal>();
                            if (goal != null)
                            {
                                goal.AddNumber(this);
                            }
                        }
                        isSnapping = true;
                        break;
                    }
                }

                // Dropped outside any goal, the tile is removed from its serialized goal so it no
                // longer counts toward the pair.
                if (!isSnapping && targetGoal != null)
                {
                    targetGoal.RemoveNumber(this);
                }
            }
        }

        public void UpdateSuccess(Vector3 snappos)
        {
            if (rect != null)
            {
                // The move takes one second, and the colour flash starts only after arrival.
                rect.DOMove(snappos, 1f).SetEase(Ease.OutQuad).OnComplete(SuccessDone);
            }
        }

        private void SuccessDone()
        {
            if (innerNumber != null)
            {
                // Starts at white and fades to red over one second.
                innerNumber.color = ColorController.Instance.COLOR_WHITE;
                innerNumber.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }

        public void UpdateRemove()
        {
            if (innerNumber != null)
            {
                Color color = innerNumber.color;
                // Keeps the current RGB and fades only the alpha to zero.
                color.a = 0f;
                innerNumber.DOColor(color, 0.5f);
            }
        }

        #region POINTER_METHOD

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UpdateSnapToGoal();
        }

        public void OnDrag(PointerEventData eventData)
        {
            // The offset is the pointer's world-space change since the last event, so the tile
            // keeps its offset from the pointer.
            Vector2 offset = Camera.main.ScreenToWorldPoint(eventData.position) - (Vector3)prevTouchPos;

            UpdatePos(offset);

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
    }
}
