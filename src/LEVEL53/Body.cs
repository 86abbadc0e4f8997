/*
 * Lets the player swipe a car body to the right once both tires sit on it, then slides the body
 * one play-area width to the right while SolveData spins the tires. When the slide ends it reports
 * the level clear. SolveData supplies the play-area size, switches this body's collider through
 * EnableCollider and DisableCollider, and locks and rotates the tires; the finished tween calls
 * back into SolveData.ClearLevel. Initialize must run first, since it caches the RectTransform and
 * Collider2D the other methods rely on.
 */
using DG;
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL53
{
    public class Body : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Minimum rightward travel, in screen pixels, between press and release that counts as a
        /// swipe.
        /// </summary>
        [SerializeField] private float swipeDetectDist = 75f;
        [SerializeField] private Collider2D collapsePoint;
        [SerializeField] private RectTransform blind;
        
        private SolveData solveData;
        private RectTransform rect;
        private Collider2D targetCollider;
        private Vector2 prevTouchPos;
        
        public bool IsAllTireAttatched { get; set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<Collider2D>();

            if (solveData && blind && blind != null)
            {
                // The blind is moved left by one play-area width, e.g. x 0 becomes -1080 when the
                // width guide is 1080 wide.
                Vector2 pos = blind.anchoredPosition;
                pos.x -= solveData.GetParentSize().x;
                blind.anchoredPosition = pos;
            }
            
            // The collider starts off; SolveData.CheckAllAttatchedTire turns it on once both tires
            // report this body.
            DisableCollider();
        }
        
        public void EnableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = true;
            }
        }
        
        public void DisableCollider()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }
        
        private void UpdateMoveBody(Vector2 offset)
        {
            // Only the x component is tested, so only rightward swipes count: press at x=100 and
            // release at x=190 gives 90, which passes the default 75, while a leftward or purely
            // vertical swipe is ignored.
            if (offset.x < swipeDetectDist)
            {
                return;
            }
            
            if (rect && solveData)
            {
                // Tires are locked before the slide starts so they cannot be grabbed and detached
                // mid-move.
                solveData.LockTire();
                
                Vector2 endPos = rect.anchoredPosition;
                endPos.x += solveData.GetParentSize().x;
                
                // Any running tween on the rect is killed so a second swipe never leaves two
                // position tweens running at once.
                rect.DOKill();
                rect.DOAnchorPos(endPos, 2f).SetEase(Ease.InQuad).OnComplete(MoveBodyDone);
                solveData.RotateTire();
            }
        }

        private void MoveBodyDone()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }
        
        public Vector3 GetCollapsePosition()
        {
            if (collapsePoint != null)
            {
                RectTransform rect = collapsePoint.GetComponent<RectTransform>();
                if (rect != null)
                {
                    return rect.position;
                }
            }
            
            return Vector3.zero;
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = eventData.position;
        }

        public void OnPointerUp(PointerEventData eventData)
        {   
            Vector2 offset = eventData.position - prevTouchPos;
            UpdateMoveBody(offset);
        }
    }
}
