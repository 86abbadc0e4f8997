/*
 * A draggable box whose handlers take no event data and read Input.mousePosition instead. Each
 * press and release tells SolveData to re-evaluate the blinds. Drags become world-space x offsets,
 * which SolveData applies to both boxes together, but only while the two boxes are not both held.
 * When the level clears, Success fades the box out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using BraviDex;

namespace LEVEL60
{
    public class Box : MonoBehaviour
    {
        public bool IsSelected { get; private set; }
        
        private SolveData solveData;
        private RectTransform rect;
        private Image image;
        
        bool isLeft; 
        
        Vector2 prevTouchPos;
        
        public void Initialize(SolveData solve, bool left)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            
            isLeft = left;
            
            // Only the left box is moved, to one parent width left of the anchor; the right box
            // keeps its placed x.
            if (rect && isLeft)
            {
                var size = solveData.GetParentSize();
                
                rect.anchoredPosition = new Vector2(size.x * -1f, rect.anchoredPosition.y);
            }
        }
        
        public void UpdatePos(Vector2 offset)
        {
            if (rect != null)
            {
                // Only horizontal movement is applied, in world space, before the clamp below
                // works in anchored units.
                var offsetpos = new Vector3(offset.x, 0f, 0f);
                
                rect.position += offsetpos;
                
                if (solveData != null)
                {
                    // Limits: with a parent width of 1000, the right box stays between -250 and
                    // 1250 and the left box between -1250 and 250.
                    float rightline = solveData.GetParentSize().x * 1.25f;
                    float leftline = solveData.GetParentSize().x * 0.25f * -1f;

                    if (isLeft == true)
                    {
                        rightline = solveData.GetParentSize().x * 0.25f;
                        leftline = solveData.GetParentSize().x * 1.25f * -1f;
                    }
                    
                    // 좌우 위치에 따른 라인 보정.
                    if (rect.anchoredPosition.x <= leftline)
                    {
                        rect.anchoredPosition = new Vector2(leftline, rect.anchoredPosition.y);
                    }
                    
                    if (rect.anchoredPosition.x >= rightline)
                    {
                        rect.anchoredPosition = new Vector2(rightline, rect.anchoredPosition.y);
                    }
                }
            }
        }
        
        public void Success()
        {
            if (image != null)
            {
                // 자신의 Image를 얻어와 1초에 걸쳐 FadeOut
                image.DOFade(0f, 1f);
            }
        }
        
        public void OnPointerDown()
        {
            // This function be called when screen touch.
            IsSelected = true;
            
            if (solveData != null)
            {
                // Update Blind State
                this.solveData.UpdateBlindState();
            }
            
            // Starting point of the first drag step, in world coordinates.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            
            //sound
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        
        public void OnPointerUp()
        {
            // This function be called when screen touch end.
            IsSelected = false;
            
            if (solveData != null)
            {
                // Update Blind State
                this.solveData.UpdateBlindState();
            }
        }
        
        public void OnDrag()
        {
            // This function be called when screen touch and moved.
            if (solveData != null)
            {
                // Dragging stops while both boxes are held, which is when the blinds close.
                if (solveData.IsAllBoxSelected()) return;
                
                // calculate offset.
                Vector2 currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector2 deltaPos = currentPos - prevTouchPos;
                
                // drag box.
                solveData.UpdateBoxDrag(deltaPos);
            }
            
            // Updated even when the drag is skipped, so the next accepted step measures only new
            // movement.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
