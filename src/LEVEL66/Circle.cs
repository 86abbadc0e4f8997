/*
 * Moves the level-66 circle horizontally along a bar by dragging, clamped to the bar's width. Each
 * drag step shows the blinds when its horizontal world movement exceeds detectSwipe, and hides
 * them otherwise. Releasing always hides them.
 */
using UnityEngine;
using BraviDex;

namespace LEVEL66
{
    public class Circle : MonoBehaviour
    {
        private SolveData solveData;
        private RectTransform rect;
        private float slideMin;
        private float slideMax;
        private Vector3 prevTouchPos;
        
        [SerializeField] private float detectSwipe = 0.5f;
        
        public void Initialize(SolveData solve, float slideLimit)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            // Each limit is half the bar width less a third of the circle width; a 900-wide bar
            // with a 150-wide circle gives -400 to 400.
            slideMin = ((slideLimit / 2f) - (rect.sizeDelta.x / 3f)) * -1f;
            slideMax = (slideLimit / 2f) - (rect.sizeDelta.x / 3f);
        }

        public void UpdatePos(Vector3 offset)
        {
            if (rect != null)
            {
                rect.position += offset;
                Vector2 pos = rect.anchoredPosition;
                
                if (rect.anchoredPosition.x <= slideMin)
                    pos.x = slideMin;
                if (rect.anchoredPosition.x >= slideMax)
                    pos.x = slideMax;
                
                rect.anchoredPosition = pos;
            }
            
            if (solveData != null)
            {
                // The test uses each frame's step, so slowing or pausing mid-drag hides the blinds
                // again.
                if (Mathf.Abs(offset.x) > detectSwipe)
                    solveData.ShowBlind(true);
                else
                    solveData.ShowBlind(false);
            }
        }
        
        #region EventSystem

        public void OnTouchDown()
        {
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnTouchUp()
        {
            if (solveData != null)
                solveData.ShowBlind(false);
        }
        
        public void OnTouchDrag()
        {
            if (rect != null)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
                offset.y = 0f;
                UpdatePos(offset);
            }
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        
        #endregion
    }
}
