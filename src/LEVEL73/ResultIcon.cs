using UnityEngine;
using DG.Tweening;

namespace LEVEL73
{
    public class ResultIcon : MonoBehaviour
    {
        private RectTransform rect;
        private Vector2 targetSize;

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                // Keeps the authored size as the target, then collapses the icon until ShowIcon
                // grows it back.
                targetSize = rect.sizeDelta;
                rect.sizeDelta = Vector2.zero;
            }
        }

        public void ShowIcon()
        {
            if(rect != null)
            {
                // OutBack overshoots the size slightly before settling.
                rect.DOSizeDelta(targetSize, 0.5f).SetEase(Ease.OutBack);
            }
        }
    }
}
