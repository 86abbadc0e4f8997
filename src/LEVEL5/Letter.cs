/*
 * A draggable letter that follows the pointer in world space. Pressing it removes it from both
 * drop areas; releasing it raycasts at its centre to join whichever area it now lies on, then asks
 * SolveData whether both areas hold the right letters. Once the letter has been hidden or sent to
 * a goal, IsSuccess blocks all further input. Reaching the goal sets IsDone and reports back to
 * SolveData, which waits for both goal letters.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL5
{
    public class Letter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {        
        [SerializeField]
        private string letter;

        private SolveData solveData;

        private RectTransform rect = null;

        private Text text = null;

        private CircleCollider2D targetCollider = null;

        private Vector3 prevTouchPos;

        /// <summary>
        /// Set by HideLetter or MoveToGoalTarget; once it is true every pointer handler returns at
        /// once.
        /// </summary>
        private bool IsSuccess { get; set; } // default set false        

        /// <summary>
        /// True only after the goal tween has finished, not when it starts.
        /// </summary>
        public bool IsDone { get; private set; } // default set false

        public string LetterString
        { 
            get { return letter; }            
        }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            text = GetComponent<Text>();
            targetCollider = GetComponent<CircleCollider2D>();
        }

        public void HideLetter()
        {
            IsSuccess = true;
            if (text != null)
            {
                // Fades the text to transparent over 0.3 seconds.
                text.DOFade(0.0f, 0.3f);
            }
        }

        public void MoveToGoalTarget(Vector3 pos)
        {
            IsSuccess = true;
            if (rect != null)
            {
                rect.DOMove(pos, 1.0f).OnComplete(MoveToGoalTargetDone);
            }
        }

        private void MoveToGoalTargetDone()
        {
            IsDone = true;
            if (solveData != null)
            {
                solveData.MoveLetterToGoalDone();
            }
        }

        public void DisableTouch()
        {
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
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
        /// Stops at the first collider named AreaTrigger, so a letter joins at most one area per
        /// release.
        /// </summary>
        public void UpdateOverlapTrigger()
        {
            if (rect != null)
            {
                RaycastHit2D[] raycastHits = Physics2D.RaycastAll(rect.position, Vector2.zero);
                foreach (RaycastHit2D hit in raycastHits)
                {
                    if (hit.collider && hit.collider.name.Equals("AreaTrigger"))
                    {
                        hit.collider.GetComponent<BlindArea>().AddLetter(this);
                        break;
                    }
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (IsSuccess)
            {
                return;
            }

            if (solveData != null)
            {
                // Leaving every area on press means a letter picked up and dropped elsewhere is
                // never counted in two places.
                solveData.RemoveLetterFromArea(this);
            }

            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (IsSuccess)
            {
                return;
            }
            
            // Area membership must be updated before CheckDone, which reads it.
            UpdateOverlapTrigger();
            if (solveData != null)
            {
                solveData.CheckDone();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsSuccess)
            {
                return;
            }

            // The offset is the pointer's world movement since the last frame, and it is added to
            // the letter's position.
            Vector3 offset = Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            UpdatePos(offset);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
