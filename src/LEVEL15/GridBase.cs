/*
 * One cell of a path-drawing grid. It passes pointer down, enter and up to its GridGroup and shows
 * its state by colour. Initialize, called by GridGroup, caches components and preselects the cell
 * flagged as root. Selecting turns the cell blue at once, unselecting fades it to grey over 0.2 s,
 * and success fades it from white to red over one second. After that fade only cells flagged as
 * root ask the group to clear the level.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL15
{
    public class GridBase : MonoBehaviour
        , IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler
    {
        public bool IsRootGrid = false;
        [SerializeField]
        private Vector2 slot;

        private GridGroup gridGroup;
        private RectTransform rect;
        private Image image;

        public Vector2 Slot
        {
            get { return slot; }
        }
        public int SlotX
        {
            get { return Mathf.RoundToInt(slot.x); }
        }
        public int SlotY
        {
            get { return Mathf.RoundToInt(slot.y); }
        }
        public bool IsSelected
        {
            get;
            private set;
        }

        public void Initialize(GridGroup group)
        {
            gridGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            if (IsRootGrid)
            {
                // The root starts selected, so every path begins from it.
                SelectGrid(true);
            }
        }

        public void SelectGrid(bool isInit = false)
        {
            IsSelected = true;

            if (image != null)
            {
                // Kills a running grey fade so it cannot override the blue.
                image.DOKill();
                image.color = ColorController.Instance.COLOR_BLUE;
            }
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        public void UnSelectGrid()
        {
            IsSelected = false;

            if (image != null)
            {
                // Grey is tweened rather than set, so any earlier grey or red tween is killed
                // first and cannot finish over it.
                image.DOKill();
                image.DOColor(ColorController.Instance.COLOR_GREY, 0.2f);
            }
        }
        public void HideGrid()
        {
            if (image != null)
            {
                // Fades only the alpha and leaves the hue as it is.
                image.DOFade(0, 0.5f);
            }
        }

        public void SuccessGrid()
        {
            if (image != null)
            {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(
                    ColorController.Instance.COLOR_RED, 1f)
                    .OnComplete(SuccessGridDone);
            }
        }
        private void SuccessGridDone()
        {
            // Every selected cell runs this callback; returning for non-root cells keeps it to one
            // clear request per root.
            if (IsRootGrid == false) return;

            if (gridGroup != null)
            {
                gridGroup.ClearLevel();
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

        public void OnPointerDown(PointerEventData eventData)
        {
            if (gridGroup != null)
            {
                // GridGroup allows a drag to start only when the pressed cell is the current end
                // of the path.
                gridGroup.SelectGrid(this);
            }
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if (gridGroup != null)
            {
                // Unity sends pointer up to the object that took the press, so this runs for the
                // pressed cell wherever the finger lifts.
                gridGroup.CheckClear();
            }
        }
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (gridGroup != null)
            {
                // During a drag, entering a cell tries to extend the path to it.
                gridGroup.EnterToGrid(this);
            }
        }
    }
}
