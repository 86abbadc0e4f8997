/*
 * Runs one vertical number reel. Drags from TouchEvent move the reel, and each slot is tested
 * against a snap point. On release the reel tweens so the slot at the snap point lines up with it,
 * and that slot's number goes to the owning Pattern. Pattern calls Initialize first, which caches
 * the rect, the child slots and the scroll limits and hands this group to the slots and the
 * TouchEvent.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL76
{
    public class NumberGroup : MonoBehaviour
    {
        [SerializeField] private TouchEvent touchEvent;
        [SerializeField] private RectTransform snapPoint;

        private Pattern targetPattern;
        private RectTransform rect;
        private NumberSlot[] numberList;

        private Vector2 limitTop;
        private Vector2 limitBottom;

        /// <summary>
        /// Slot the reel last settled on after a release; starts as the first child slot.
        /// </summary>
        private NumberSlot SnapNumber { get; set; }
        /// <summary>
        /// Slot last seen at the snap point during a drag, kept only to detect a change for the
        /// scroll sound.
        /// </summary>
        private NumberSlot ScrollNumber { get; set; }


        public void Initialize(Pattern pattern)
        {
            targetPattern = pattern;
            rect = GetComponent<RectTransform>();
            numberList = GetComponentsInChildren<NumberSlot>();
            foreach(NumberSlot num in numberList){
                num.Initialize(this);

                if(SnapNumber == null){
                    SnapNumber = ScrollNumber = num;
                }
            }

            if(touchEvent != null){
                touchEvent.Initialize(this);
            }

            if(rect != null){
                limitBottom = limitTop = rect.anchoredPosition;
                // The upper y bound is the reel height minus one slot height: a height of 500 with
                // 5 slots gives 400, so anchored y is held between the start y and 400.
                limitBottom.y = rect.sizeDelta.y - (rect.sizeDelta.y / numberList.Length);
            }

        }


        public void UpdatePos(Vector2 offset)
        {
            if(rect != null){
                // Only the vertical part of the drag is used; the offset is in world units, so it
                // goes to position, while the clamps below compare anchored units.
                Vector3 pos = new Vector3(0, offset.y, 0);
                rect.position += pos;

                if(rect.anchoredPosition.y <= limitTop.y){
                    rect.anchoredPosition = limitTop;
                }

                if(rect.anchoredPosition.y >= limitBottom.y){
                    rect.anchoredPosition = limitBottom;
                }
                
            }
        }

        public void UpdateSnapPos(Vector3 offset)
        {
            if(rect != null){
                Vector3 targetPos = rect.position + offset;
                rect.DOKill();
                rect.DOMove(targetPos, 0.3f);
            }
        }

        public bool IsChangedSnapNumber()
        {
            foreach(NumberSlot num in numberList){
                // True once per newly reached slot, so the caller plays one tick each time a
                // different slot crosses the snap point.
                if(num.IsSnapToSnapPoint() && ScrollNumber != num){
                    ScrollNumber = num;
                    return true;
                }
            }
            return false;
        }

        public void UpdateSnapPos()
        {
            foreach(NumberSlot num in numberList){
                // If no slot is at the snap point, SnapNumber keeps its previous slot and the reel
                // snaps back to that one.
                if(num.IsSnapToSnapPoint()){
                    SnapNumber = num;
                    break;
                }
            }

            Vector3 p = GetSnapOffset();
            UpdateSnapPos(p);

            if(targetPattern && SnapNumber){
                // The number is reported at once, before the 0.3 second tween ends.
                targetPattern.UpdateNumber(SnapNumber.Number);
            }
        }

        private Vector3 GetSnapOffset()
        {
            if(snapPoint && SnapNumber){
                // Example: a snap point at y 2.0 and a slot at y 2.3 give an offset of -0.3, so
                // the reel tweens down 0.3 world units.
                return snapPoint.position - SnapNumber.GetPosition();
            }
            return Vector3.zero;
        }

        public void StopSnap()
        {
            if(rect != null){
                rect.DOKill();
            }
        }

        
    }
}
