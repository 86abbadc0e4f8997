/*
 * A square the player resizes to match the goal, shown only after the other squares collapse. Each
 * frame until it is done it reads a two-finger pinch or, without touch support, a horizontal mouse
 * drag. Either input grows or shrinks both sides by the same amount. When input ends it checks the
 * size against the target and, on a match, tells the goal to clear the level.
 */
using UnityEngine;

namespace LEVEL50
{
    public class CollapseSquare : MonoBehaviour
    {
        private Goal targetGoal;

        private RectTransform rect;

        private Vector2 targetSize;

        private Vector3 prevTouchPos;

        private bool isTouching;

        private bool isDone;

        [SerializeField]
        private float pinchPower = 5.0f;

        public void Initialize(Goal goal, Vector2 targetsize)
        {
            targetGoal = goal;
            rect = GetComponent<RectTransform>();
            targetSize = targetsize;

            // Starts hidden; Goal.SuccessCollapse activates it.
            gameObject.SetActive(false);
        }

        private void Update()
        {
            if (isDone)
            {
                return;
            }

            if (Input.touchSupported)
            {
                UpdateTouchInput();
            }
            else
            {
                UpdateMouseInput();
            }
        }

        private void UpdateMouseInput()
        {
            if (Input.GetMouseButtonDown(0))
            {
                prevTouchPos = Input.mousePosition;
                isTouching = true;
            }

            if (Input.GetMouseButtonUp(0))
            {
                isTouching = false;
                prevTouchPos = Vector2.zero;

                CheckSnap();
            }

            if (isTouching)
            {
                Vector3 offset = Input.mousePosition - prevTouchPos;
                // Dividing by pinchPower scales pointer pixels to size units: a 50 pixel drag to
                // the right with the default of 5 grows each side by 10.
                UpdateSize(offset.x / pinchPower);
                prevTouchPos = Input.mousePosition;
            }
        }

        private void UpdateTouchInput()
        {
            if (Input.touchCount < 2)
            {
                // With fewer than two fingers the size is checked every frame, so a match clears
                // the level as soon as the pinch ends.
                CheckSnap();
                return;
            }
            Touch touch0 = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);

            Vector2 touch0_Pprev = touch0.position - touch0.deltaPosition;
            Vector2 touch1_Pprev = touch1.position - touch1.deltaPosition;

            float prevDistance = (touch0_Pprev - touch1_Pprev).magnitude;
            float distance = (touch0.position - touch1.position).magnitude;
            // Example: fingers 200 apart last frame and 250 apart now give (200 - 250) / 5 = -10,
            // which is negated to +10, so spreading the fingers grows the square and pinching
            // shrinks it.
            float deltaMagnitude = (prevDistance - distance) / pinchPower;
            UpdateSize(deltaMagnitude * -1.0f);
        }

        public void UpdateSize(float offset)
        {
            if (rect != null)
            {
                // Width and height change by the same amount, so their difference stays what it
                // was at the start.
                Vector2 size = rect.sizeDelta + new Vector2(offset, offset);
                rect.sizeDelta = size;
            }
        }

        private void CheckSnap()
        {
            if (rect != null)
            {
                Vector2 size = rect.sizeDelta;
                // With a target width of 300, a size of 285 by 285 passes because 285 is at least
                // 280 and at most 320.
                if (size.x >= (targetSize.x - 20.0f) && size.y <= (targetSize.x + 20.0f))
                {
                    isDone = true;
                }
                else
                {
                    isDone = false;
                }
            }

            // Setting isDone also stops Update from reading input again.
            if (isDone && targetGoal != null)
            {
                targetGoal.ClearLevel();
            }
        }
    }
}
