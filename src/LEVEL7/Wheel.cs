/*
 * Turns a UI element by dragging around its center and then checks the resting angle. WheelPiece
 * children switch isSelected on pointer down and off on pointer up. While it is on, Update adds
 * the angle swept by the mouse each frame. Releasing the wheel runs CheckClear, a two-step check
 * that reports to MainLogic.
 */
using UnityEngine;

namespace LEVEL7
{
    public class Wheel : MonoBehaviour
    {
        private bool isSelected = false;
        private int currentStep = 1;
        
        private RectTransform rect;
        
        private Vector2 prevTouchPos = Vector2.zero;
        
        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            rect = GetComponent<RectTransform>();

            var pieceList = GetComponentsInChildren<WheelPiece>();
            foreach (var piece in pieceList)
            {
                piece.Initialize(this);
            }
        }

        #region <Drag Event Logic>
        private void Update()
        {
            if (isSelected)
            {
                var touchPos = (Vector2)Input.mousePosition;
                var centerPos = (Vector2)rect.position;
                // Both points are taken relative to the wheel's position, and the change in their
                // Atan2 angles is the swept angle. For example, moving from (1,0) to (0,1) gives 0
                // and then 90 degrees, so the wheel turns 90. Crossing the ±180 line gives, for
                // example, -179 - 179 = -358, which is the same rotation as +2.
                var prev = prevTouchPos - centerPos;
                var current = touchPos - centerPos;
    
                var prevAngle = Mathf.Atan2(prev.y, prev.x) * Mathf.Rad2Deg;
                var currentAngle = Mathf.Atan2(current.y, current.x) * Mathf.Rad2Deg;
    
                var offset = currentAngle - prevAngle;
                UpdateAngle(offset);
    
                prevTouchPos = Input.mousePosition;
            }
        }

        private void UpdateAngle(float angleoffset)
        {
            if (rect != null)
                rect.localRotation = Quaternion.Euler(0, 0, rect.localEulerAngles.z + angleoffset);
        }

        public void SetSelected(bool value)
        {
            isSelected = value;
            
            if (value)
                prevTouchPos = Input.mousePosition;
            
            else
            {
                // Each release runs CheckClear, so the angle is judged only when the drag ends.
                prevTouchPos = Vector2.zero;
                
                CheckClear();
            }
        }
        #endregion

        public void CheckClear()
        {
            if (rect && levelData)
            {
                // eulerAngles.z lies in 0 to 360. Step 1 accepts 85 to 95 or 265 to 275,
                // exclusive. Step 2 accepts below 5, 175 to 185, or above 355. For example,
                // releasing at 92 in step 1 moves to step 2, and releasing at 180 in step 2 clears
                // the level.
                var angle = Mathf.Abs(rect.eulerAngles.z);
                
                switch (currentStep)
                {
                    case 1 when (angle > 85 && angle < 95) || (angle > 265 && angle < 275):
                        currentStep = 2;
                        levelData.ShowLastOverlay();
                        break;
                    
                    case 2 when (angle > -5 && angle < 5) || (angle > 175 && angle < 185) || angle > 355:
                        levelData.ClearLevel();
                        break;
                    
                    default:
                    {
                        // A release outside the window for the current step resets the whole
                        // level, including currentStep. So a wrong release in step 2 sends the
                        // player back to step 1.
                        levelData.ResetLevel();
                        break;
                    }
                }
            }
        }

        public void ResetData()
        {
            if (rect != null)
                rect.eulerAngles = Vector3.zero;
            
            gameObject.SetActive(true);
            
            currentStep = 1;
        }

        public void Clear()
        {
            gameObject.SetActive(false);
        }
    }
}
