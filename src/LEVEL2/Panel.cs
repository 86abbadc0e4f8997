/*
 * A panel dragged vertically toward a stop line. Initialize places the left panel high on the left
 * and the other panel low on the right, using the parent size. The anchored y the panel had in the
 * scene becomes its target. Drags pass only the vertical change to SolveData, which moves the
 * panel through UpdatePos. Reaching or passing the target clamps the panel there and marks it
 * done, and releasing reports either a clear or a reset to SolveData.
 */
using UnityEngine;
using DG.Tweening;
using BraviDex;
using UnityEngine.EventSystems;
namespace LEVEL2 {
    public class Panel : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler {
        public bool IsDone { get; private set; }
        private SolveData solveData;
        private RectTransform rect;
        private Vector2 originPos;
        private Vector2 targetPos;
        private bool isLeft;
        //----------------------------------
        public void Initialize(SolveData solve, bool isleft) {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            isLeft = isleft;
            if (rect != null) {
                var sizeParent = solveData.GetParentSize();
                if (isLeft) {
                    // For example, with a parent size of 1000 by 2000, the left panel starts at
                    // (-500, 1800) and the other at (500, -1800).
                    originPos.x = (sizeParent.x / 2f) * -1;
                    originPos.y = sizeParent.y - (sizeParent.y * 0.1f);
                } else {
                    originPos.x = sizeParent.x / 2f;
                    originPos.y = (sizeParent.y - (sizeParent.y * 0.1f)) * -1;
                }
                //---
                targetPos = new Vector2(originPos.x, rect.anchoredPosition.y);
                rect.anchoredPosition = originPos;
            }
        }
        public void UpdatePos (Vector2 offset) {
            if (rect != null) {
                var newvec = new Vector3(offset.x, offset.y, 0f);
                rect.position += newvec;
                if (isLeft) {
                    // The left panel starts high and must come down. Passing the target snaps the
                    // panel back onto it, so it never goes beyond.
                    if (rect.anchoredPosition.y <= targetPos.y) {
                        rect.anchoredPosition = targetPos;
                        IsDone = true;
                    } else {
                        IsDone = false;
                    }
                } else {
                    // The other panel starts low and must go up, and it is clamped the same way.
                    if (rect.anchoredPosition.y >= targetPos.y) {
                        rect.anchoredPosition = targetPos;
                        IsDone = true;
                    } else { 
                        IsDone = false;
                    }
                }
            }
        }
        public void Success () {
            
        }
        public void ResetData () {
            IsDone = false;
            if (rect != null) {
                // Returns the panel to the start position set in Initialize and clears done, so
                // the next drag starts over.
                rect.anchoredPosition = originPos;
            }
        }
        //-------------------
        public void OnPointerDown(PointerEventData eventData) {
            // A done panel no longer plays the click, but it still reports on release.
            if (IsDone) return;
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        /// <summary>
        /// Every release ends the attempt. A done panel reports a clear; otherwise SolveData resets
        /// the level.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData) {
            if (solveData != null) {
                if (IsDone) {
                    solveData.ClearEvent();
                } else {
                    solveData.ResetLevel();
                }
            }
        }
        public void OnDrag(PointerEventData eventData) {
            if (IsDone) return;
            if (solveData != null) {
                // Only the vertical part of the screen-space drag change is passed on; horizontal
                // movement is dropped.
                solveData.UpdatePos(this, new Vector2(0f, eventData.delta.y));
            }
        }
    }
}
