/*
 * Marks the current path end with two images: an outer one on this object and an inner one
 * assigned in the inspector. It shows and hides them by changing only their alpha. Initialize must
 * run first, or the position and the outer image are skipped. Forced calls apply alpha at once;
 * other calls tween it, first killing the image's running tween so the newest target wins.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL15
{
    public class PlaceGrid : MonoBehaviour
    {
        [SerializeField]
        private Image inner;

        private RectTransform rect;
        private Image outter;

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();
            outter = GetComponent<Image>();
        }

        public void ShowGrid(Vector3 targetPos, bool isforce = false)
        {
            if (rect != null)
            {
                // The marker jumps to the cell's world position; it is never tweened there.
                rect.position = targetPos;
            }
            if (outter != null)
            {
                Color color = outter.color;
                // The outer alpha is set at once even when the call is not forced; only the inner
                // image fades in, over 0.5 s.
                color.a = 1;
                outter.color = color;
            }
            if (inner != null)
            {
                Color color = inner.color;
                color.a = 1;
                if (isforce)
                {
                    inner.color = color;
                }
                else
                {
                    inner.DOKill();
                    inner.DOColor(color, 0.5f);
                }
            }
        }
        public void HideGrid(bool isforce = false)
        {
            if (outter != null)
            {
                Color color = outter.color;
                color.a = 0;
                // A forced hide is used just before a ShowGrid call, so no 0.2 s fade-out is left
                // running against the new show.
                if (isforce)
                {
                    outter.color = color;
                }
                else
                {
                    outter.DOKill();
                    outter.DOColor(color, 0.2f);
                }
            }
            if (inner != null)
            {
                Color color = inner.color;
                color.a = 0;
                if (isforce)
                {
                    inner.color = color;
                }
                else
                {
                    inner.DOKill();
                    inner.DOColor(color, 0.2f);
                }
            }
        }
    }
}
