/*
 * A draggable triangle for the LEVEL41 steps. SelectShape, DragShape and UnSelectShape handle
 * press, drag and release; they ignore their event argument and read Input.mousePosition through
 * the main camera instead. Dragging moves the triangle by pointer deltas. On release it snaps to
 * the target for the current step if it lies within 20 units, then asks SolveData to check that
 * step. All input is ignored while SolveData is in step 2.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL41
{
    public class Triangle : MonoBehaviour
    {
        [SerializeField]
        private DIRTYPE type;

        // ----------
        private SolveData solveData = null;

        private RectTransform rect = null;
        private Image image = null;

        private Vector2 parentSize = Vector2.zero;
        private Vector2 targetPosStep1 = Vector2.zero;
        private Vector2 targetPosStep2 = Vector2.zero;

        /// <summary>
        /// Holds the world-space pointer position from the previous press or drag event; drag
        /// offsets are measured from it.
        /// </summary>
        private Vector3 prevTouchPos = Vector3.zero;

        public bool IsSnappedStep1 { get; private set; }
        public bool IsSnappedStep2 { get; private set; }

        /***
         * Initialize Methods
         */
        public void Initialize(SolveData solve, Vector2 parentsize)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            this.parentSize = parentsize;

            UpdatePropertyPos();
        }

        private void UpdatePropertyPos()
        {
            if(null != rect)
            {
                // Width : 터치 가능 범위, 부모 영역, 내 영역 사이간의 차이
                // Height : 터치 가능 범위, 부모 영역, 내 영역 사이간의 차이

                if(DIRTYPE.LEFT_UP == type)
                {
                    // Targets are anchored positions measured from the parent's centre. Step 1
                    // places the triangle flush in its corner: with a 1080 by 1920 parent and a
                    // 400 by 400 triangle, LEFT_UP gives (-340, 760). Step 2 offsets it by half
                    // its own size, here (200, -200).
                    targetPosStep1.x = ((parentSize.x / 2.0f) - (rect.rect.width / 2.0f)) * -1.0f;
                    targetPosStep1.y = (parentSize.y / 2.0f) - (rect.rect.height / 2.0f);

                    targetPosStep2.x = (rect.rect.width / 2.0f);
                    targetPosStep2.y = (rect.rect.height / 2.0f) * -1.0f;
                }

                if(DIRTYPE.LEFT_DOWN == type)
                {
                    targetPosStep1.x = ((parentSize.x / 2.0f) - (rect.rect.width / 2.0f)) * -1.0f;
                    targetPosStep1.y = ((parentSize.y / 2.0f) - (rect.rect.height / 2.0f)) * -1.0f;

                    targetPosStep2.x = (rect.rect.width / 2.0f);
                    targetPosStep2.y = (rect.rect.height / 2.0f);
                }

                if (DIRTYPE.RIGHT_UP == type)
                {
                    targetPosStep1.x = (parentSize.x / 2.0f) - (rect.rect.width / 2.0f);
                    targetPosStep1.y = (parentSize.y / 2.0f) - (rect.rect.height / 2.0f);

                    targetPosStep2.x = (rect.rect.width / 2.0f) * -1.0f;
                    targetPosStep2.y = (rect.rect.height / 2.0f) * -1.0f;
                }

                if (DIRTYPE.RIGHT_DOWN == type)
                {
                    targetPosStep1.x = (parentSize.x / 2.0f) - (rect.rect.width / 2.0f);
                    targetPosStep1.y = ((parentSize.y / 2.0f) - (rect.rect.height / 2.0f)) * -1.0f;

                    targetPosStep2.x = (rect.rect.width / 2.0f) * -1.0f;
                    targetPosStep2.y = (rect.rect.height / 2.0f);
                }
            }
        }

        public void UpdatePosition(Vector3 offset)
        {
            if(null != rect)
            {
                // The drag is applied to the world position, while the snap tests below read the
                // anchored position of the same RectTransform.
                Vector3 newPos = rect.position + offset;

                rect.position = newPos;
            }
        }
        
        public void Success()
        {
            if(null != image)
            {
                image.color = ColorController.Instance.COLOR_BLUE;
            }
        }

        /// <summary>
        /// Only clears the flag for the step in progress and leaves the triangle where it was
        /// dropped. At step 3 or later it clears the step-2 snap, otherwise the step-1 snap.
        /// </summary>
        public void ResetData()
        {
            if(null != rect && null != solveData)
            {
                // Step 2
                if(3 <= solveData.CurrentStep)
                {
                    IsSnappedStep2 = false;
                }
                // Step 1
                else
                {
                    IsSnappedStep1 = false;
                }
            }
        }

        public void SelectShape(BaseEventData eventData)
        {
            if(null != solveData && 2 == solveData.CurrentStep)
            {
                return;
            }

            // Stored on press, so the first drag measures from where the pointer went down rather
            // than from an older position.
            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void UnSelectShape(BaseEventData eventData)
        {
            if (null == rect) return;

            if (null != solveData && 2 == solveData.CurrentStep)
            {
                return;
            }            

            // Step 1
            if(null != solveData && 1 == solveData.CurrentStep)
            {                
                // The snap window is 20 units on each axis. With a target of (-340, 760), a
                // release at (-330, 775) snaps, while one at (-310, 760) does not and clears the
                // snap flag.
                if (rect.anchoredPosition.x >= targetPosStep1.x - 20.0f &&
                    rect.anchoredPosition.x <= targetPosStep1.x + 20.0f &&
                    rect.anchoredPosition.y >= targetPosStep1.y - 20.0f &&
                    rect.anchoredPosition.y <= targetPosStep1.y + 20.0f )
                {
                    rect.anchoredPosition = targetPosStep1;

                    IsSnappedStep1 = true;

                    solveData.CheckSuccessStep1();
                }
                else
                {
                    ResetData();
                }
            }
            // Step 3
            else if(null != solveData && 3 == solveData.CurrentStep)
            {
                // Step 3 tests the second set of targets and reports through CheckSuccessStep3; at
                // step 4 neither branch applies, so a release does nothing.
                if (rect.anchoredPosition.x >= targetPosStep2.x - 20.0f &&
                    rect.anchoredPosition.x <= targetPosStep2.x + 20.0f &&
                    rect.anchoredPosition.y >= targetPosStep2.y - 20.0f &&
                    rect.anchoredPosition.y <= targetPosStep2.y + 20.0f)
                {
                    rect.anchoredPosition = targetPosStep2;

                    IsSnappedStep2 = true;

                    solveData.CheckSuccessStep3();
                }
                else
                {
                    ResetData();
                }
            }            
        }

        public void DragShape(BaseEventData eventData)
        {
            if (null != solveData && 2 == solveData.CurrentStep)
            {
                return;
            }

            // The move is incremental. If the previous point is (1.0, 2.0) and the current one is
            // (1.5, 2.0), the triangle moves 0.5 along x and the current point becomes the new
            // reference, so it follows the pointer without jumping to it.
            Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - prevTouchPos;
            UpdatePosition(offset);

            prevTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
