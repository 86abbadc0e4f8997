/*
 * A bar that shrinks under a two-finger drag. Initialize records its starting size and a target of
 * zero height. Drags on a BARTYPE.BAR bar go to SolveData, which applies the same offset to both
 * bars, but only while SolveData reports both bars held. Each release asks SolveData whether both
 * bars have reached zero height.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using BraviDex;

namespace LEVEL6
{
    public class Bar : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        [SerializeField]
        private BARTYPE type;
        public BARTYPE BarType => type;
        
        public bool IsSelected { get; private set; }
        public bool IsDone { get; private set; }
        
        private SolveData solveData;
        
        private RectTransform rect;
        
        private Vector2 originSize;
        private Vector2 targetSize;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            
            rect = GetComponent<RectTransform>();
            
            if (rect != null)
            {
                originSize = rect.sizeDelta;
                // The target keeps the width and has zero height.
                targetSize = new Vector2(rect.sizeDelta.x, 0f);
            }
        }
        
        public void UpdateSize(Vector2 offset)
        {
            if (rect != null)
            {
                // A quarter of the drag delta is applied to the height only, because the x part is
                // overwritten; a height of 200 and a drag of (30, -40) give a height of 190.
                Vector2 size = rect.sizeDelta + offset * 0.25f;
                size.x = rect.sizeDelta.x;
                
                // Height is held between zero and the starting height. Reaching zero marks the bar
                // done, and this class never clears that flag.
                if (size.y >= originSize.y)
                {
                    size = originSize;
                }
                
                if (size.y <= targetSize.y)
                {
                    size = targetSize;
                    IsDone = true;
                }
                
                rect.sizeDelta = size;
            }
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            IsSelected = true;
            
            // The click plays only when both bars are held, so the second finger is the one that
            // sounds.
            if (solveData && solveData.IsAllSelected())
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
            }
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            IsSelected = false;
            
            if (solveData != null)
            {
                solveData.CheckClearLevel();
            }
        }
        
        public void OnDrag(PointerEventData eventData)
        {
            // Bars of other types still count as held, but they do not drive the shrink.
            if (type != BARTYPE.BAR) return;
            
            if (solveData != null)
            {
                if (!solveData.IsAllSelected()) return;
                
                solveData.UpdateBars(eventData.delta);
            }
        }
    }
}
