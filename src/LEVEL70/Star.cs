/*
 * A draggable star that flies into place and then has to be dropped on a goal. Initialize records
 * its placed world position and hides it, and ShowStar animates it back and enables dragging. On
 * release, a 2D point check at its position looks for a collider named GoalTrigger. On a hit the
 * star shrinks into the goal, deactivates, and asks StarGroup to recheck.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL70
{
    public class Star : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public bool IsDone { get; private set; } = false;
        public bool IsReady { get; private set; } = false;
        
        private StarGroup starGroup;
        
        private RectTransform rect;
        private Vector3 originPos;

        private Vector2 prevTouchPos;

        public void Initialize(StarGroup group)
        {
            starGroup = group;
            rect = GetComponent<RectTransform>();
            
            if (rect != null)
            {
                // The placed world position is saved before the star is moved to its parent's
                // anchor and scaled to zero. ShowStar tweens it from there back to the saved spot.
                originPos = rect.position;
                rect.anchoredPosition = Vector2.zero;
                rect.localScale = Vector3.zero;
            }
        }

        public void ShowStar()
        {
            if (rect != null)
            {
                rect.DOMove(originPos, 1.0f).SetEase(Ease.OutBack).OnComplete(ShowStarDone);
                rect.DOScale(Vector3.one, 1.0f);
            }
        }

        private void ShowStarDone()
        {
            IsReady = true;
        }
        
        #region <EventHandler>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!IsReady)
                return;
            
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!IsReady)
                return;
            
            UpdateSnapToGoal();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!IsReady)
                return;

            var touchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            var offset = touchPos - (Vector3)prevTouchPos;
            
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
        #endregion
        
        #region <Drag End Snap Logic>
        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
                rect.position += new Vector3(offset.x, offset.y, 0);
        }

        private void UpdateSnapToGoal()
        {
            if (rect != null)
            {
                // A zero-length raycast returns every 2D collider under the star's pivot. A drop
                // that misses every GoalTrigger leaves the star where it was released, still
                // draggable.
                var hitList = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (var hit in hitList)
                {
                    if (hit.collider && hit.collider.name.Equals("GoalTrigger"))
                    {
                        var goal = hit.collider.GetComponent<RectTransform>();
                        
                        if (goal != null)
                            SnapToGoal(goal.position);
                        
                        IsDone = true;
                    }
                }
            }
        }

        private void SnapToGoal(Vector3 targetpos)
        {
            if (rect != null)
            {
                // The star is enlarged by 20% at once. It then shrinks to zero with an ease-in
                // while it moves to the goal, both over one second.
                rect.localScale *= 1.2f;
                rect.DOMove(targetpos, 1.0f).SetEase(Ease.InBack).OnComplete(SnapToGoalDone);
                rect.DOScale(Vector3.zero, 1.0f).SetEase(Ease.InBack);
            }
        }

        private void SnapToGoalDone()
        {
            // The star is deactivated before the group check. The group reads only IsDone, which
            // was already set at release.
            gameObject.SetActive(false);

            if (starGroup != null)
                starGroup.CheckRemainStar();
        }
        #endregion
    }
}
