/*
 * A tappable leaf in level 4 that forwards clicks to its LeafGroup and shows its state with colour
 * tweens. It turns yellow when selected and blue when not, and flashes from white to red when
 * matched or when the level succeeds. A leaf marked done ignores clicks. After its red tween
 * finishes, Success also rotates the leaf back to zero z rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL4
{
    public class Leaf : MonoBehaviour, IPointerClickHandler
    {
        public int Index = 0;

        private LeafGroup leafGroup;
        private RectTransform rect;
        private Image image;

        public bool IsDone { get; private set; }
        public bool IsSelected { get; private set; }
        public bool IsSuccess { get; private set; }

        public void Initialize(LeafGroup group)
        {
            leafGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
        }

        public void SelectLeaf()
        {
            IsSelected = true;
            if(image != null)
            {
                // DOKill stops any running tween on the image so the new colour tween does not
                // compete with it.
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_YELLOW, 0.2f);
            }
        }

        public void UnSelectLeaf()
        {
            IsSelected = false;
            if(image != null)
            {
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_BLUE,0.2f);
            }
        }

        public void MatchDone()
        {
            IsDone = true;
            if(image != null)
            {
                image.DOKill();
                // Snapping to white first makes the red tween a visible flash whatever the
                // previous colour was.
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }

        public void Success()
        {
            IsSuccess = true;
            if(image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f).OnComplete(SuccessEvent);
            }
        }

        /// <summary>
        /// Only z is zeroed; x and y rotation are kept. Runs after Success's one-second red tween.
        /// </summary>
        private void SuccessEvent()
        {
            if(rect != null)
            {
                Vector3 eulerangle = rect.localEulerAngles;
                eulerangle.z = 0;

                rect.DOLocalRotateQuaternion(Quaternion.Euler(eulerangle), 1f).SetEase(Ease.OutQuad);
            }
        }

        /// <summary>
        /// Clears IsDone and IsSelected and tweens the colour back to blue; IsSuccess keeps its
        /// value.
        /// </summary>
        public void ResetLeaf()
        {
            IsDone = false;
            UnSelectLeaf();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Done leaves give no sound and no selection; the selection itself is handled by
            // LeafGroup.SelectLeaf.
            if(IsDone)
            {
                return;
            }

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);

            if(leafGroup != null)
            {
                leafGroup.SelectLeaf(this);
            }
        }
    }
}
