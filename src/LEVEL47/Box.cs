/*
 * A snap target for the circles: Initialize caches its RectTransform and Image, GetPosition gives
 * the world position a circle snaps to (zero without a rect), and Success flashes white and then
 * fades alpha to 0 over one second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace LEVEL47
{
    public class Box : MonoBehaviour
    {
        private RectTransform rect;
        private Image image;

        public void Initialize(SolveData solve)
        {
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void Success()
        {
            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOFade(0f, 1f);
            }
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }
    }
}
