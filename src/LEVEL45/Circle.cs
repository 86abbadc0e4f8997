/*
 * A numbered circle in a grid that the player taps. Initialize stores the group, shows the sprite
 * for Number 1, 2 or 3, and moves only the vertical pivot of the number image for Number 2. Clicks
 * are passed to CircleGroup, which decides whether to select or reset. The selection, reset and
 * clear methods each kill the image's running color tween before starting a new one, and the slot
 * field gives the grid coordinates used for adjacency.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL45
{
    public class Circle : MonoBehaviour, IPointerClickHandler
    {
        [Header("[Sprites]")]
        [SerializeField] private Sprite shape1;
        [SerializeField] private Sprite shape2;
        [SerializeField] private Sprite shape3;

        [Header("[Circle Childs]")]
        [SerializeField] private Image numberShape;
        [SerializeField] private Vector2 slot;

        public int Number;
        public bool IsUsed { get; private set; }
        private CircleGroup circleGroup;

        private RectTransform rect;
        private Image image;

        public void Initialize(CircleGroup group)
        {
            circleGroup = group;

            image = this.GetComponent<Image>();
            rect = this.GetComponent<RectTransform>();

            if(numberShape != null)
            {
                numberShape.sprite = GetShape();
            }

            if(numberShape && Number == 2)
            {
                RectTransform numberRect = numberShape.GetComponent<RectTransform>();
                numberRect.pivot = new Vector2(numberRect.pivot.x, 0.45f);
            }
        }

        public void SelectCircle()
        {
            IsUsed = true;

            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1);
            }
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        public void UnSelectCircle()
        {
            IsUsed = false;

            if(image != null)
            {
                image.DOKill();
                // Unlike selection, the reset fades from the current color without a white flash,
                // and takes 0.3 seconds.
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.3f);
            }
        }

        public void ClearLevel()
        {
            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                // The number image is hidden only after the one-second red fade completes.
                image.DOColor(ColorController.Instance.COLOR_RED, 1).OnComplete(ClearLevelDone);
            }
        }

        private void ClearLevelDone()
        {
            if(numberShape != null)
            {
                numberShape.gameObject.SetActive(false);
            }
        }

        private Sprite GetShape()
        {
            if(Number == 1)
            {
                return shape1;
            }
            else if(Number == 2)
            {
                return shape2;
            }
            else if(Number == 3)
            {
                return shape3;
            }

            // Any Number other than 1, 2 or 3 yields null, which leaves the number image without a
            // sprite.
            return null;
        }

        public Vector3 GetPosition()
        {
            if(rect != null)
            {
                return rect.position;
            }

            // Falls back to the origin when Initialize has not cached a RectTransform.
            return Vector3.zero;
        }

        public int GetSlotX()
        {
            // The cast drops the fraction toward zero: 2.7 becomes 2 and -1.5 becomes -1.
            return (int)slot.x;
        }

        public int GetSlotY()
        {
            return (int)slot.y;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(circleGroup != null)
            {
                circleGroup.SelectCircle(this);
            }
        }
    }
}
