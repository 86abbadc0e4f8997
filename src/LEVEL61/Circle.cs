/*
 * Runs one numbered circle on the board, showing the sprite for its number, turning red when
 * selected and yellow when released, and pointing its connector line at the next circle in the
 * path. CircleGroup calls Initialize on each circle before any other use, because GetPosition,
 * UpdateLine and the colour tweens depend on the cached RectTransform and Image.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL61 {
    public class Circle : MonoBehaviour {
        [Header("[Sprites]"), SerializeField] private Sprite shape1;
        [SerializeField] private Sprite shape2, shape3;
        [Header("[Circle Childs]"), SerializeField] private Image numberShape;
        [SerializeField] private RectTransform line;
        /// <summary>
        /// Grid coordinates set in the inspector; GetSlotX and GetSlotY cast them to int by
        /// truncation, and CircleGroup compares them to find neighbours.
        /// </summary>
        [SerializeField] private Vector2 slot;
        
		private RectTransform rect;
		private Image image;
		public int Number;
		public bool IsUsed {get;private set;}

        /// <summary>
        /// Caches components, picks the number sprite and hides the line's first child, so no
        /// circle starts with a visible connector.
        /// </summary>
        public void Initialize(CircleGroup group) {
			image = GetComponent<Image>();
			rect = GetComponent<RectTransform>();

			if(numberShape != null)
				numberShape.sprite = GetShape();
			
			if(line!=null)
				line.transform.GetChild(0).gameObject.SetActive(false);

            // Only circles numbered 2 get their number sprite's pivot y moved to 0.45; the x pivot
            // is kept.
            if(numberShape && Number == 2) {
                RectTransform numberRect = numberShape.GetComponent<RectTransform>();
                numberRect.pivot = new Vector2(numberRect.pivot.x, 0.45f);
            }
        }

        /// <summary>
        /// Kills any running colour tween and snaps the image to white, so the one-second fade to
        /// red always starts from the same colour.
        /// </summary>
        public void SelectCircle() {
            IsUsed = true;
            if(image != null) {
                image.DOKill(false);
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        /// <summary>
        /// Fades back to yellow over 0.3 seconds and hides the outgoing line, because a circle no
        /// longer in the path must not point anywhere.
        /// </summary>
        public void UnSelectCircle() {
            IsUsed = false;
            if(image != null) {
                image.DOKill(false);
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.3f);
            }

            HideLine();
        }

        public void HideLine() {
            if(line!=null)
                line.transform.GetChild(0).gameObject.SetActive(false);
        }

        /// <summary>
        /// Rotates the line about Z toward the target; for example, a target offset of (3, 4) gives
        /// Atan2(4, 3) of about 53.13 degrees, and a target straight to the left gives 180.
        /// </summary>
        public void UpdateLine(Circle target) {
            if(line && rect) {
                Vector3 diff = target.GetPosition() - GetPosition();
                float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                Quaternion newRotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
                line.transform.rotation = newRotation;
                line.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        public void ClearLevel() {
            if(image != null) {
                image.DOKill(false);
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            if(numberShape != null) {
                numberShape.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Numbers other than 1, 2 or 3 get no sprite.
        /// </summary>
        private Sprite GetShape() {
            if(Number == 1) {
                return shape1;
            }
            else if(Number == 2) {
                return shape2;
            }
            else if(Number == 3) {
                return shape3;
            }
            return null;
        }

        public Vector3 GetPosition() {
            if(rect != null)
                return rect.position;
            return Vector3.zero;
        }

        public int GetSlotX() {
            return (int) slot.x;
        }

        public int GetSlotY() {
            return (int) slot.y;
        }
    }
}
