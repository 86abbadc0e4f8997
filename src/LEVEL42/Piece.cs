/*
 * Colors a piece's child images white when selected or red when not, slides it to anchored
 * position zero over one second on success, and can hide it. Initialize must run first, since the
 * other methods use the cached RectTransform and image list.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace LEVEL42
{
    public class Piece : MonoBehaviour
    {
        private RectTransform rect;
        private Image[] markList;

        public void Initialize()
        {
            rect = this.GetComponent<RectTransform>();
            markList = this.GetComponentsInChildren<Image>();
        }

        public void Select()
        {
            foreach(Image mark in markList)
            {
                mark.color = Color.white;
            }
        }

        public void UnSelect()
        {
            foreach(Image mark in markList)
            {
                mark.color = ColorController.Instance.COLOR_RED;
            }
        }

        public void Success()
        {
            if(rect != null)
            {
                rect.DOAnchorPos(Vector2.zero, 1).SetEase(Ease.OutQuad);
            }
        }

        public void HidePiece()
        {
            this.gameObject.SetActive(false);
        }
    }
}
