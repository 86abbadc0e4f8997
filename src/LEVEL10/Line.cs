/*
 * A draggable line piece that follows the pointer's world-space movement. On release it raycasts
 * at its own position for another line's "CollapsePoint" collider, and for a "CollapseArea"
 * collider under each of the two lines. When all three are found, both lines stop taking touch and
 * SolveData starts moving them into the collapse area. When that tween ends, the line marks itself
 * collapsed and asks SolveData to check every line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using BraviDex;

namespace LEVEL10
{
    public class Line : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        #region [Exposed Members]

        [SerializeField]
        private BoxCollider2D collapseCollider;

        #endregion

        #region [Private Members]

        SolveData solveData;

        RectTransform rect;
        BoxCollider2D targetCollider;

        /// <summary>
        /// World position of the pointer at the last down or drag event, used to turn each drag
        /// event into a position offset.
        /// </summary>
        Vector3 prevTouchPos;

        #endregion

        #region [Properties]

        public bool IsCollapsed { get; private set; }

        #endregion

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<BoxCollider2D>();
        }

        void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
            }
        }

        public void MoveToCollapseArea(Vector3 targetpos)
        {
            if (rect != null)
            {
                rect.DOMove(targetpos, 1.0f).SetEase(Ease.OutQuad).OnComplete(MoveToCollapseDone);
            }
        }

        void MoveToCollapseDone()
        {
            IsCollapsed = true;

            if (solveData != null)
            {
                solveData.CheckCollapseLines();
            }

            // Becoming the first sibling draws the line beneath its siblings in the UI.
            transform.SetAsFirstSibling();
        }

        public void DisableTouch()
        {
            if(targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }

        void EnableCollapseCollider()
        {
            if (collapseCollider != null)
            {
                collapseCollider.enabled = true;
            }
        }

        void DisableCollapseCollider()
        {
            if (collapseCollider != null)
            {
                collapseCollider.enabled = false;
            }
        }

        void CollapseLine(Line target)
        {
            target.DisableTouch();
            DisableTouch();

            if (solveData != null)
            {
                solveData.MoveToCollapseArea();
            }
        }
        
        public Line GetCollapseLine()
        {
            if(rect != null)
            {
                // A zero direction turns each ray into a point query that returns every 2D
                // collider overlapping the line's position.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach(RaycastHit2D hit in hits)
                {
                    if(hit.collider && hit.collider.name.Equals("CollapsePoint"))
                    {
                        // The matched collider sits on a child of the other line, so the Line
                        // component is taken from that child's parent.
                        return hit.collider.transform.parent.GetComponent<Line>();
                    }
                }
            }

            return null;
        }
       
        public GameObject GetCollapseArea()
        {
            if (rect != null)
            {
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach(RaycastHit2D hit in hits)
                {
                    if(hit.collider && hit.collider.name.Equals("CollapseArea"))
                    {
                        return hit.collider.gameObject;
                    }
                }
            }

            return null;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            if (IsCollapsed == false)
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Turning this collider off first keeps it out of the raycast below. It stays off if a
            // collapse starts and is turned back on otherwise.
            DisableCollapseCollider();

            Line line = GetCollapseLine();

            if (line != null)
            {
                GameObject mine = GetCollapseArea();
                GameObject target = line.GetCollapseArea();

                // Both lines must lie over a collapse area; a matching point alone leaves
                // everything in place.
                if (mine && target)
                {
                    CollapseLine(line);
                }
                else
                {
                    EnableCollapseCollider();
                }
            }
            else
            {
                EnableCollapseCollider();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector3 touchpos = Camera.main.ScreenToWorldPoint(eventData.position);
            // If the pointer moves from (1,1) to (3,2), the line moves by (2,1), so the grabbed
            // spot stays under the finger.
            Vector3 offset = touchpos - prevTouchPos;


            UpdatePos(offset);

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        public Vector3 GetPosition()
        {
            if(rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }
    }
}
