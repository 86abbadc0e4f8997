/*
 * Represents a numbered circle that can be selected and drawn with a connector line toward another
 * circle. Initialize shows the number and hides the line's visible child. Select and unselect
 * toggle IsUsed and tween the colour. UpdateLine turns the line toward a target and shows it.
 * ClearLevel flashes the circle and hides its number. Slot coordinates are exposed as integers.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL26
{
    public class Circle : MonoBehaviour
    {
        public bool IsUsed { get; private set; }

        [SerializeField] private Text numberText;
        [SerializeField] private RectTransform line;
        [SerializeField] private Vector2 slot;

        public int Number = 0;

        private RectTransform rect;
        private Image image;

        public void Initialize(CircleGroup group)
        {
            image = GetComponent<Image>();
            rect = GetComponent<RectTransform>();

            if (numberText != null)
                numberText.text = Number.ToString();

            // The line's first child is the visible part; the line transform itself stays active
            // so it can be rotated.
            if (line != null)
                line.transform.GetChild(0).gameObject.SetActive(false);
        }

        public void SelectCircle()
        {
            IsUsed = true;

            if (image != null)
            {
                // Killing the running tween keeps an earlier fade from overriding this flash.
                image.DOKill(false);

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void UnSelectCircle()
        {
            IsUsed = false;

            if (image != null)
            {
                image.DOKill(false);

                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.3f);
            }

            HideLine();
        }

        public void HideLine()
        {
            if (line != null)
                line.transform.GetChild(0).gameObject.SetActive(false);
        }

        public void UpdateLine(Circle target)
        {
            if (line && rect)
            {
                // Only the rotation changes, not the length. Example: a target offset of (3, 3)
                // gives atan2 of 45 degrees about the z axis.
                Vector3 diff = target.GetPosition() - GetPosition();
                float rot = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                Quaternion rotation = Quaternion.AngleAxis(rot, Vector3.forward);

                line.transform.rotation = rotation;

                line.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        public void ClearLevel()
        {
            if (image != null)
            {
                image.DOKill(false);
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            if (numberText != null)
                numberText.gameObject.SetActive(false);
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
                return rect.position;

            return Vector3.zero;
        }

        /// <summary>
        /// The cast truncates toward zero, so a slot x of 2.7 returns 2.
        /// </summary>
        public int GetSlotX()
        {
            return (int) slot.x;
        }

        public int GetSlotY()
        {
            return (int) slot.y;
        }
    }
}
