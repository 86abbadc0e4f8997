/*
 * A single numbered dot in a connect-the-dots puzzle. It shows the sprite for its Number, reports
 * its world position and grid slot, tints itself when picked, and turns a line child toward the
 * next dot. CircleGroup calls Initialize first, which caches the Image and RectTransform. Later
 * methods check those caches and do nothing, or return Vector3.zero, when they are missing. The
 * line's first child is the visible stroke; it is hidden on setup and shown by UpdateLine.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL81
{
    public class Circle : MonoBehaviour
    {
        [Header("[Sprites]")]
        [SerializeField]
        private Sprite shape1;
        [SerializeField]
        private Sprite shape2;
        [SerializeField]
        private Sprite shape3;

        [Header("[Circle Childs]")]
        [SerializeField]
        private Image numberShape;
        [SerializeField]
        private RectTransform line;


        /// <summary>
        /// Grid coordinates set in the Inspector. CircleGroup compares these, not screen positions,
        /// to decide whether two circles are neighbours.
        /// </summary>
        [SerializeField]
        private Vector2 slot;

        /// <summary>
        /// Only 1, 2 and 3 get a sprite. A value below 1 makes CircleGroup hide the circle and
        /// leave it out of the count needed to clear.
        /// </summary>
        public int Number;

        public bool IsUsed { get; private set; }

        private RectTransform rect;
        private Image image;

        public void Initialize(CircleGroup group)
        {
            image = GetComponent<Image>();
            rect = GetComponent<RectTransform>();

            if (numberShape != null)
            {
                numberShape.sprite = GetShape();
            }

            if (line != null)
            {
                line.transform.GetChild(0).gameObject.SetActive(false);
            }

            // Only the shape for 2 has its vertical pivot set to 0.45; the horizontal pivot is
            // kept as it is.
            if (numberShape && Number == 2)
            {
                RectTransform shapeRect = numberShape.GetComponent<RectTransform>();
                shapeRect.pivot = new Vector2(shapeRect.pivot.x, 0.45f);
            }
        }

        public void SelectCircle()
        {
            IsUsed = true;

            if (image != null)
            {
                // Any running colour tween is killed first so the restart from white is not
                // overwritten; the colour then fades to red over one second.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void UnSelectCircle()
        {
            IsUsed = false;

            if (image != null)
            {
                // Fades back to yellow over 0.3 seconds, starting from whatever colour the killed
                // tween left.
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.3f);
            }

            HideLine();
        }

        public void HideLine()
        {
            if (line != null)
            {
                line.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        public void HideCircle()
        {
            if (image != null)
            {
                image.enabled = false;
            }

            // The first child is turned off together with the Image, so the whole circle
            // disappears and not just its background.
            transform.GetChild(0).gameObject.SetActive(false);

            HideLine();
        }

        public void UpdateLine(Circle target)
        {
            if (line && rect)
            {
                // The direction is taken in world space from this circle to the target. For a
                // target straight above, dir is (0, d), Atan2 gives 90 degrees and the line is
                // turned to point up.
                Vector3 dir = target.GetPosition() - GetPosition();
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                line.rotation = q;
            
                line.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        public void ClearLevel()
        {
            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }

            if (numberShape != null)
            {
                numberShape.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Any other Number, such as 0 or 4, yields null, leaving numberShape with no sprite.
        /// </summary>
        private Sprite GetShape()
        {
            if (Number == 1)
            {
                return shape1;
            }
            else if (Number == 2)
            {
                return shape2;
            }
            else if (Number == 3)
            {
                return shape3;
            }

            return null;
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }

        public int GetSlotX()
        {
            // The cast truncates toward zero, so a slot of 1.9 reads as column 1; slot values are
            // expected to be whole numbers.
            return (int)slot.x;
        }

        public int GetSlotY()
        {
            return (int)slot.y;
        }
    }
}
