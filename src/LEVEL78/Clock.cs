/*
 * A draggable clock piece that drops onto free ClockBase slots. Pressing detaches it from its base
 * and brings it to the front, and dragging moves it by the pointer's world-space change. Releasing
 * raycasts at its position and attaches it to the first free base there, moving it onto that base.
 * Attaching goes through ClockBase.UpdateAttachedClock, which makes the base group check for a
 * solve.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using BraviDex;

namespace LEVEL78
{
    public class Clock : MonoBehaviour,
    IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public ClockBase AttachedBase { get; set; }
        /// <summary>
        /// Compared with a base's targetClock to decide whether this piece sits in the right place.
        /// </summary>
        public int baseClock;

        private ClockGroup clockGroup;
        private RectTransform rect;
        private Image[] imageList;
        private Vector2 prevTouchPos;
        

        public void Initialize(ClockGroup group)
        {
            clockGroup = group;
            rect = GetComponent<RectTransform>();
            imageList = GetComponentsInChildren<Image>();
        }

        public void UpdatePos(Vector2 offset)
        {
            if(rect != null){
                Vector3 moveOffset = new Vector3(offset.x, offset.y, 0);
                rect.position += moveOffset;
            }
        }

        public void SetPos(Vector3 pos)
        {
            if(rect != null){
                rect.position = pos;
            }
        }

        public void ClearEvent()
        {
            foreach(Image img in imageList){
                img.DOKill();
                Color c1 = ColorController.Instance.COLOR_WHITE;
                Color c2 = ColorController.Instance.COLOR_RED;
                // Both colors take the image's current alpha, so see-through parts stay
                // see-through while each image flashes white and fades to red over 1 second.
                c1.a = c2.a = img.color.a;
                img.color = c1;
                img.DOColor(c2 ,1);
            }
        }

        public void SnapToDot()
        {
            if(rect == null){
                return;
            }

            RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

            foreach(RaycastHit2D hit in hits){
                // Hits are filtered by object name, then by having a ClockBase, then by the base
                // being free; the first base that passes all three takes the clock.
                if(!hit.collider.name.Equals("ClockBase")){
                    continue;
                }
                ClockBase clkBase = hit.collider.GetComponent<ClockBase>();
                if(clkBase == null){
                    continue;
                }
                if(clkBase.AttachedClock != null){
                    continue;
                }
                AttachedBase = clkBase;
                // The link is made before the move, so the solve check it triggers runs while the
                // clock is still at its drop point; that check reads links, not positions.
                AttachedBase.UpdateAttachedClock(this);
                SetPos(AttachedBase.GetPosition());
                break;
            }
        }


        public void OnPointerDown(PointerEventData eventData)
        {
            if(AttachedBase != null){
                // Clearing the link directly skips UpdateAttachedClock, so lifting a piece never
                // triggers a solve check.
                AttachedBase.AttachedClock = null;
                AttachedBase = null;
            }
            // As the last sibling, the piece draws above the others while dragged.
            transform.SetAsLastSibling();
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // If no free base is under the clock, it stays where it was dropped with no base.
            SnapToDot();
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 currentPos = Camera.main.ScreenToWorldPoint(eventData.position);
            Vector2 offsetPos = currentPos - prevTouchPos;
            UpdatePos(offsetPos);
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
