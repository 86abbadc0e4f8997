/*
 * One tile of the sliding-blind grid, with a slot position and a direction to move. Clicking an
 * enabled tile disables it, hides its marks and asks ButtonGroup to spawn or move the blind. The
 * level is solved once every tile is disabled, and ResetButton enables a tile again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL63 {
    public class AreaButton : MonoBehaviour, IPointerClickHandler {
        [SerializeField] private Vector2 slot;
        [SerializeField] private Image[] innerMarks;
        
        public MOVEDIR TargetDir;

        private ButtonGroup buttonGroup;
        private RectTransform rect;

        public bool IsEnabled {get;private set;}
        /// <summary>
        /// Slots are rounded to the nearest int, so slot values such as 1.9999 still match 2 in
        /// ButtonGroup lookups.
        /// </summary>
        public int SlotX {
            get {
                return Mathf.RoundToInt(slot.x);
            }
        }
        public int SlotY {
            get {
                return Mathf.RoundToInt(slot.y);
            }
        }
        private bool IsDone {get;set;}

        public void Initialize(ButtonGroup group) {
            buttonGroup = group;
            rect = GetComponent<RectTransform>();

            ResetButton();
        }

        public void ResetButton() {
            IsEnabled = true;
            foreach(Image image in innerMarks) {
                image.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// While the blind is still moving, the tile is not used up; the move request sent after
        /// this is also ignored by Blind, because it is still processing.
        /// </summary>
        private void SelectButton() {
            if(buttonGroup != null && buttonGroup.IsBlindProcessing())
                return;

            IsEnabled = false;
            foreach(Image image in innerMarks) {
                image.gameObject.SetActive(false);
            }
        }

        public Vector2 GetSize() {
            if(rect != null)
                return rect.sizeDelta;
            return Vector2.zero;
        }

        public Vector3 GetPosition() {
            if(rect != null)
                return rect.position;
            return Vector3.zero;
        }

        public void OnPointerClick(PointerEventData eventData) {
            if(!IsEnabled)
                return;

            SelectButton();
            if(buttonGroup != null) {
                buttonGroup.MoveBlind(this);
            }

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
