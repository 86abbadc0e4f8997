/*
 * A numbered circle on a grid for a path-drawing puzzle. It shows its Number as text and keeps a
 * grid slot set in the inspector. It owns a line whose first child is shown only when the line
 * points at the next circle on the path. CircleGroup drives it through SelectCircle,
 * UnSelectCircle, UpdateLine and ClearLevel, and reads GetSlotX and GetSlotY to test whether two
 * circles are neighbours.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BraviDex;
namespace LEVEL19 {
    public class Circle : MonoBehaviour {
        [SerializeField] private Text numberText;
        [SerializeField] private RectTransform line;
        /// <summary>
        /// Grid coordinates of the circle. The getters cast them to int, which drops any fraction.
        /// </summary>
        [SerializeField] private Vector2 slot;
        public bool IsUsed { get; private set; }
        public int Number;
        //------------------
        private RectTransform rect;
        private Image image;
        //-------------------------------------
        public void Initialize (CircleGroup group) {
            image = GetComponent<Image>();
            rect = GetComponent<RectTransform>();
            if (numberText != null) {
                numberText.text = Number.ToString();
            }
            if (line != null) {
                // The visible part of the line is its first child. It stays hidden until
                // UpdateLine links this circle to the next.
                line.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        public void SelectCircle () {
            IsUsed = true;
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        public void UnSelectCircle () {
            IsUsed = false;
            if (image != null) {
                image.DOKill();
                // Fades to yellow from whatever color it currently has; the color is not first set
                // to white.
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.3f);
            }
            HideLine();
        }
        public void HideLine() {
            if (line != null) {
                line.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        public void UpdateLine (Circle target) {
            if (line && rect) {
                // The line is only turned to face the target; its length is not changed.
                var dir = target.GetPosition() - GetPosition();
                // Angle in degrees, measured from the positive x axis. For example, a target
                // straight above gives Atan2(1, 0) = 90°, and one to the left gives 180°.
                var angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
                var angleQuat = Quaternion.AngleAxis(angle,Vector3.forward);
                line.rotation = angleQuat;
                line.transform.GetChild(0).gameObject.SetActive(true);
            }   
        }
        public void ClearLevel () {
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
            if (numberText != null) {
                numberText.gameObject.SetActive(false);
            }
        }
        //----------------------------------
        public Vector3 GetPosition () {
            if (rect != null) {
                return rect.position;
            }
            // Returns the origin when no RectTransform has been found, for example before
            // Initialize.
            return Vector3.zero;
        }
        public int GetSlotX () {
            return (int)slot.x;
        }
        public int GetSlotY () {
            return (int)slot.y;
        }
    }
}
