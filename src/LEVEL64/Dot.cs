/*
 * Marks one drop target in the level-64 puzzle. Each dot records which Shape covers it, and
 * IsNeedClear says whether it belongs to the solution. DotGroup initializes every child dot, which
 * makes the dot fully opaque. Snapping a shape goes through UpdateAttachedShape, so placement
 * changes lead to a group clear check. On clear, dots outside the solution fade out and solution
 * dots flash from white to red.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL64
{
    public class Dot : MonoBehaviour
    {
        private DotGroup dotGroup;
        private RectTransform rect;
        private Image image;

        /// <summary>
        /// True for dots that must be covered when solved; DotGroup.IsClear also requires every dot
        /// with false to stay empty.
        /// </summary>
        public bool IsNeedClear;

        private Shape shape;
        public Shape AttachedShape
        {
            get => shape;
            set => shape = value;
        }

        public void Initialize(DotGroup group)
        {
            dotGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            ShowDot();
        }

        /// <summary>
        /// Every attach goes through the group check, so the last correct placement triggers the
        /// clear. Detaching in Shape.OnPointerDown sets AttachedShape directly and skips the check;
        /// Shape.OnPointerUp runs it here if the shape lands on no dot.
        /// </summary>
        public void UpdateAttachedShape(Shape shape)
        {
            AttachedShape = shape;
            if (dotGroup != null)
                dotGroup.CheckClear();
        }

        public void ClearEvent()
        {
            // Dots outside the solution fade away instead of flashing.
            if (!IsNeedClear)
            {
                HideDot();
                return;
            }

            if (image != null)
            {
                // Stopping running colour tweens first keeps an earlier tween from overriding the
                // white-to-red flash.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }

        private void ShowDot()
        {
            if (image != null)
            {
                Color color = image.color;
                // Only alpha is forced to 1; the image keeps its own RGB.
                color.a = 1f;
                image.color = color;
            }
        }

        private void HideDot(bool isforce = false)
        {
            if (image != null)
            {
                image.DOKill();
                Color color = image.color;
                color.a = 0f;
                // With isforce the dot vanishes at once; otherwise alpha fades to 0 over 0.5
                // seconds, as ClearEvent uses it.
                if (isforce)
                    image.color = color;
                else
                    image.DOColor(color, 0.5f);
            }
        }
        
        public Vector3 GetPosition()
        {
            // Shape.SetPos assigns this world position directly; it is zero until Initialize has
            // run.
            if (rect != null)
                return rect.position;
            return Vector3.zero;
        }
    }
}
