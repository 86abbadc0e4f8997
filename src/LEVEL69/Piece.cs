/*
 * A draggable piece carrying a letter string. Pointer down records the world-space touch point.
 * Each drag adds the delta since the last event to the piece's position on both axes. Release
 * calls SolveData.CheckCollapseLetters. Letter.CheckSnap can place a piece exactly on a letter
 * through UpdateSnap. Once SolveData reports IsClear, drags and releases are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL69
{
    public class Piece : MonoBehaviour,
        IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        #region Editors

        [SerializeField]
        private string letterString;

        #endregion

        #region Custom Values

        private SolveData solveData;
        private RectTransform rect;
        private Image[] contents;
        public string LetterString { get { return letterString; } }
        private Vector2 prevTouchPos;

        #endregion

        #region Initiator

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            contents = GetComponentsInChildren<Image>();
        }

        #endregion

        #region Update Data

        private void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                Vector3 offsetPos = new Vector3(offset.x, offset.y, 0);
                rect.position += offsetPos;
            }
        }

        public void UpdateSnap(Vector3 pos)
        {
            if (rect != null)
            {
                // Sets the world position to the letter's, replacing wherever the drag left the
                // piece.
                rect.position = pos;
            }
        }

        public void DoFinish(Letter letter)
        {
            // SetParent keeps the world position by default, so the piece stays where it is and
            // then follows the letter's move, scale and rotate tweens.
            transform.SetParent(letter.transform);
        }

        public void DoEnd()
        {
            foreach (Image img in contents)
            {
                img.color = ColorController.Instance.COLOR_WHITE;
                img.DOColor(ColorController.Instance.COLOR_BLUE, 1.0f);
            }
        }
        #endregion

        #region Drag Event 

        public void OnPointerDown(PointerEventData eventData)
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (solveData != null)
            {
                // Stops a release from running the letter check again after the level is solved.
                if (solveData.IsClear) { return; }
            }
            if (solveData != null)
            {
                solveData.CheckCollapseLetters();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (solveData != null)
            {
                if (solveData.IsClear) { return; }
            }
            Vector2 offsetPos = ((Vector2)Camera.main.ScreenToWorldPoint(eventData.position) - prevTouchPos);
            UpdatePos(offsetPos);
            // Updating the previous point makes each next offset incremental.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }

        #endregion
    }
}
