/*
 * A clickable box holding two pieces. A click on an unfinished box plays the click sound and is
 * passed to BoxGroup.SelectBox, which calls SelectBox, ResetBox or ClearBox here. Each of these
 * recolours the Image with a DOTween fade, started after DOKill stops any running one, and passes
 * the matching state on to both pieces.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL42
{
    public class Box : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private Piece piece1 = null;
        [SerializeField]
        private Piece piece2 = null;

        // ----------
        public int BoxIndex = 0;

        // ----------
        private BoxGroup boxGroup = null;

        private Image image = null;

        public bool IsSelected { get; private set; }
        /// <summary>
        /// Once ClearBox sets this, the box ignores clicks, and nothing here sets it back.
        /// </summary>
        private bool IsDone { get; set; }

        /***
         * Initialize Methods
         */
        public void Initialize(BoxGroup group)
        {
            boxGroup = group;
            image = GetComponent<Image>();

            if (null != piece1)
            {
                piece1.Initialize();
            }

            if (null != piece2)
            {
                piece2.Initialize();
            }
        }

        public void SelectBox()
        {
            IsSelected = true;

            if (null != image)
            {
                image.DOKill();

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1.0f);
            }

            if (null != piece1)
            {
                piece1.Select();
            }

            if(null != piece2)
            {
                piece2.Select();
            }
        }

        public void ResetBox()
        {
            IsSelected = false;

            if (null != image)
            {
                image.DOKill();

                // Unlike the other fades, this one starts from the current colour, so a selected
                // box fades from red to grey without a white flash.
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.3f);
            }

            if (null != piece1)
            {
                piece1.UnSelect();
            }

            if (null != piece2)
            {
                piece2.UnSelect();
            }
        }

        public void ClearBox()
        {
            IsDone = true;

            if (null != image)
            {
                image.DOKill();

                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 1.0f);
            }

            // A cleared box keeps only the first piece, shown as successful, and hides the second.
            if (null != piece1)
            {
                piece1.Success();
            }

            if (null != piece2)
            {
                piece2.HidePiece();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (true == IsDone) return;

            if(null != boxGroup)
            {
                boxGroup.SelectBox(this);
            }

            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
    }
}
