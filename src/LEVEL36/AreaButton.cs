/*
 * A clickable cell in level 36 with a slot coordinate and a push direction. Clicking an enabled
 * cell disables it, hides its inner marks and asks the ButtonGroup to move the blind; ResetButton
 * restores the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using BraviDex;
using DG.Tweening;

namespace LEVEL36
{
    public class AreaButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private Vector2 slot;
        public MOVEDIR TargetDir;

        [SerializeField]
        private Image[] innerMarks;

        private ButtonGroup buttonGroup;
        private RectTransform rect;

        public bool IsEnabled { get; private set; }
        private bool IsDone { get; set; }
        /// <summary>
        /// The serialized slot is rounded to integers, so a slot of (1, 2) reads as SlotX 1 and
        /// SlotY 2.
        /// </summary>
        public int SlotX { get { return Mathf.RoundToInt(slot.x); } }
        public int SlotY { get { return Mathf.RoundToInt(slot.y); } }

        public void Initialize(ButtonGroup group)
        {
            buttonGroup = group;
            rect = GetComponent<RectTransform>();

            ResetButton();
        }

        public void ResetButton()
        {
            IsEnabled = true;

            foreach (Image target in innerMarks)
            {
                target.gameObject.SetActive(true);
            }
        }

        private void SelectButton()
        {
            // While the group reports the blind busy, the button stays enabled with its marks
            // shown. The click still reaches MoveBlind and still plays the sound.
            if (buttonGroup != null)
                if (buttonGroup.IsBlindProcessing())
                    return;
            
            IsEnabled = false;

            foreach (Image target in innerMarks)
            {
                target.gameObject.SetActive(false);
            }
        }

        public Vector2 GetSize()
        {
            if (rect != null)
                return rect.sizeDelta;
            
            return Vector2.zero;
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;

            return Vector3.zero;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A used button ignores clicks until ResetButton.
            if (!IsEnabled)
                return;
            
            SelectButton();

            if (buttonGroup != null)
                buttonGroup.MoveBlind(this);

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

    }
}
