/*
 * One of four boxes that must each be folded after the drag box collapses. Each box is first
 * placed at its folded position, and ShowBox tweens it out to its layout origin; only then does it
 * accept drags. Drags go through SolveData, which moves the left and right pair or the up and down
 * pair together. Each box clamps itself between its origin and its folded position, and marks
 * itself done on reaching the folded position. Pointer input arrives through a TouchModule.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using BraviDex;
using DG.Tweening;

namespace LEVEL35
{
    //기능 : 폴딩 박스 관리
    public class FoldingBox : MonoBehaviour
    {
        [SerializeField]
        private DIRTYPE boxDir;
        /// <summary>
        /// Receives this box's pointer events and forwards them here; ResetData reactivates it.
        /// </summary>
        [SerializeField]
        private TouchModule touchModule;

        private SolveData solveData;
        private RectTransform rect;

        /// <summary>
        /// originPos is the layout position. targetPos is the folded position, one own width or
        /// height away in the direction set by boxDir.
        /// </summary>
        private Vector2 originPos;
        private Vector2 targetPos;

        private Vector2 prevTouchPos;

        public DIRTYPE Dir { get { return boxDir; } }

        public bool IsDone { get; private set; }

        /// <summary>
        /// True while a pointer is held on this box; SolveData reads it to decide whether the pair
        /// may fold.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// False until the ShowBox tween finishes; Drag ignores input while it is false.
        /// </summary>
        private bool IsReady { get; set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();

            if (rect != null)
            {
                // Example: a LEFT box at x = -300 with width 200 gets targetPos.x = -100. It is
                // placed there now, and ShowBox later tweens it back to -300.
                targetPos = originPos = rect.anchoredPosition;

                if (boxDir == DIRTYPE.LEFT)
                    targetPos.x += rect.sizeDelta.x;
                
                if (boxDir == DIRTYPE.RIGHT)
                    targetPos.x -= rect.sizeDelta.x;
                
                if (boxDir == DIRTYPE.UP)
                    targetPos.y -= rect.sizeDelta.y;
                
                if (boxDir == DIRTYPE.DOWN)
                    targetPos.y += rect.sizeDelta.y;
                
                rect.anchoredPosition = targetPos;
            }

            if (touchModule != null)
                touchModule.Initialize(this);
        }

        public void ShowBox()
        {
            if (rect != null)
                rect.DOAnchorPos(originPos, 1.0f).OnComplete(ShowBoxDone);
        }

        private void ShowBoxDone()
        {
            IsReady = true;
        }

        public void UpdatePos(Vector2 posoffset)
        {
            // A finished box stays at its folded position even while its partner keeps moving.
            if (IsDone)
                return;

            if (rect != null)
            {
                if (boxDir == DIRTYPE.LEFT)
                    UpdateLeftPos(posoffset);
                
                if (boxDir == DIRTYPE.RIGHT)
                    UpdateRightPos(posoffset);
                
                if (boxDir == DIRTYPE.UP)
                    UpdateUpPos(posoffset);
                
                if (boxDir == DIRTYPE.DOWN)
                    UpdateDownPos(posoffset);
            }
        }

        /// <summary>
        /// Moves in world space by the horizontal offset, then clamps in anchored space. It cannot
        /// go back past originPos, and reaching targetPos snaps it there and marks it done. The
        /// right, up and down variants do the same, with the sign and axis flipped to match their
        /// targetPos.
        /// </summary>
        private void UpdateLeftPos(Vector2 posoffset)
        {
            if (rect != null)
            {
                Vector3 offset = new Vector3(posoffset.x, 0);
                rect.position += offset;

                if (rect.anchoredPosition.x <= originPos.x)
                    rect.anchoredPosition = originPos;

                if (rect.anchoredPosition.x >= targetPos.x)
                {                    
                    rect.anchoredPosition = targetPos;
                    SetDone();
                }
            }
        }

        private void UpdateRightPos(Vector2 posoffset)
        {
            if (rect != null)
            {
                Vector3 offset = new Vector3(posoffset.x, 0);
                rect.position -= offset;

                if (rect.anchoredPosition.x >= originPos.x)
                    rect.anchoredPosition = originPos;

                if (rect.anchoredPosition.x <= targetPos.x)
                {                    
                    rect.anchoredPosition = targetPos;
                    SetDone();
                }
            }
        }

        private void UpdateUpPos(Vector2 posoffset)
        {
            if (rect != null)
            {
                Vector3 offset = new Vector3(0, posoffset.y);
                rect.position -= offset;

                if (rect.anchoredPosition.y >= originPos.y)
                    rect.anchoredPosition = originPos;

                if (rect.anchoredPosition.y <= targetPos.y)
                {                    
                    rect.anchoredPosition = targetPos;
                    SetDone();
                }
            }
        }

        private void UpdateDownPos(Vector2 posoffset)
        {
            if (rect != null)
            {
                Vector3 offset = new Vector3(0, posoffset.y);
                rect.position += offset;

                if (rect.anchoredPosition.y <= originPos.y)
                    rect.anchoredPosition = originPos;

                if (rect.anchoredPosition.y >= targetPos.y)
                {                    
                    rect.anchoredPosition = targetPos;
                    SetDone();
                }
            }
        }

        public void SetDone()
        {
            IsDone = true;
        }

        /// <summary>
        /// Clears done, returns the box to originPos and reactivates the touch child; IsReady stays
        /// true.
        /// </summary>
        public void ResetData()
        {
            IsDone = false;

            if (rect != null)
                rect.anchoredPosition = originPos;

            if (touchModule != null)
                touchModule.gameObject.SetActive(true);
        }

        /// <summary>
        /// Repeats Drag's permission checks and is used only to decide whether a press plays the
        /// click sound. Without a SolveData it allows everything.
        /// </summary>
        private bool IsReadyForFolding()
        {
            if (solveData != null)
            {
                if (boxDir == DIRTYPE.LEFT || boxDir == DIRTYPE.RIGHT)
                    if (!solveData.IsAllowHorizontalFolding())
                        return false;

                if (boxDir == DIRTYPE.UP || boxDir == DIRTYPE.DOWN)
                    if (!solveData.IsAllowVerticalFolding())
                        return false;
            }

            return true;
        }

        public void PointerDown(PointerEventData eventData)
        {
            // Selection is set before the check because SolveData's pair checks read IsSelected.
            // On touch platforms the sound therefore plays only once both boxes of the pair are
            // held.
            IsSelected = true;
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            if (IsReadyForFolding())
                AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void PointerUp(PointerEventData eventData)
        {
            IsSelected = false;

            // Every release asks SolveData whether all four boxes are done.
            if (solveData != null)
                solveData.UpdateSuccessFolding();
        }

        public void Drag(PointerEventData eventData)
        {
            // prevTouchPos is refreshed before the permission checks, so a refused step is not
            // applied later by the next allowed one.
            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos;
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);

            if (!IsReady)
                return;
            
            if (solveData != null)
            {
                if (boxDir == DIRTYPE.LEFT || boxDir == DIRTYPE.RIGHT)
                    if (!solveData.IsAllowHorizontalFolding())
                        return;

                if (boxDir == DIRTYPE.UP || boxDir == DIRTYPE.DOWN)
                    if (!solveData.IsAllowVerticalFolding())
                        return;
                
                // Only the left and up boxes forward their drag, and SolveData then moves both
                // boxes of that pair. A drag on a right or down box only updates prevTouchPos.
                if (boxDir == DIRTYPE.LEFT)
                    solveData.UpdateHorizontalFolding(new Vector2(offset.x, 0));
                
                if (boxDir == DIRTYPE.UP)
                    solveData.UpdateVerticalFolding(new Vector2(0, offset.y));
            }
        }
    }
}
