/*
 * A result marker that starts hidden at zero size and grey, then on ShowIcon pops back to its
 * authored size and fades from white to yellow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL73
{
    public class ResultIcon : MonoBehaviour
    {
        private RectTransform rect;
        private Vector2 targetSize;
        Image image;

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                // The authored size is kept as the pop-in target before the icon is collapsed.
                targetSize = rect.sizeDelta;
                rect.sizeDelta = Vector2.zero;
            }
            image = GetComponent<Image>();
            if( image != null ) {
                image.color = ColorController.Instance.COLOR_GREY;
            }
        }

        public void ShowIcon()
        {
            if(rect != null)
            {
                rect.DOSizeDelta(targetSize, 0.5f).SetEase(Ease.OutBack);
            }
            if( image != null ) {
                // Stops any running colour tween so that a repeated call restarts the
                // white-to-yellow fade from white.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor( ColorController.Instance.COLOR_YELLOW, 1f );
            }
        }
    }
}
