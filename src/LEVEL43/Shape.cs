/*
 * A shape that one direction button matches. Initialize records its starting position and
 * rotation. MatchShape releases it to 2D physics with a small push and fades it from white to red,
 * while ResetShape freezes it, puts it back where it started and fades it to blue. IsUsed tells
 * ShapeGroup which shapes are matched.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

namespace LEVEL43
{
    public class Shape : MonoBehaviour
    {
        public DIRTYPE Dir;
        public bool IsUsed { get; private set; }

        private Image image;
        private RectTransform rect;
        private Rigidbody2D rigid;
        private Vector2 originPos;
        private Quaternion originAngle;

        public void Initialize()
        {
            image = this.GetComponent<Image>();
            rect = this.GetComponent<RectTransform>();
            rigid = this.GetComponent<Rigidbody2D>();

            if(rect != null)
            {
                originPos = rect.anchoredPosition;
                originAngle = rect.localRotation;
            }
        }

        public void MatchShape()
        {
            if(rigid != null)
            {
                rigid.bodyType = RigidbodyType2D.Dynamic;

                if(Dir == DIRTYPE.LEFT)
                {
                    // The horizontal push is +1 for LEFT and -1 otherwise; the integer
                    // Random.Range gives an upward force from 10 to 49, because its upper bound is
                    // exclusive.
                    rigid.AddForce(new Vector2(1, Random.Range(10, 50)));
                }
                else
                {
                    rigid.AddForce(new Vector2(-1, Random.Range(10, 50)));
                }
            }

            if(image != null)
            {
                // Any running color tween is stopped first so an older fade does not override the
                // new one.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1);
            }

            IsUsed = true;
        }

        public void ResetShape()
        {
            if(rigid != null)
            {
                rigid.bodyType = RigidbodyType2D.Static;
            }

            if(rect != null)
            {
                rect.anchoredPosition = originPos;
                rect.localRotation = originAngle;
            }

            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1);
            }

            IsUsed = false;
        }
    }
}
