/*
 * A draggable puzzle piece. Pressing it raises it above its siblings and frees any goal it sits
 * on. Dragging moves it by the pointer's world-space change. Releasing it raycasts at its position
 * and snaps it onto an empty goal found there. After each snap the piece asks its ShapeGroup to
 * judge the whole set, and the group may send every piece back with ResetPos or finish them with
 * Success and ShowResult. While a piece is snapped, it and its goal reference each other, and both
 * sides are cleared together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BraviDex;
using UnityEngine.EventSystems;
namespace LEVEL17 {
    public class Shape : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler {
        [SerializeField] private int index;
        [SerializeField] private RectTransform innerGroup;
        public int ShapeIndex => index;
        public Goal SnapGoal { get; private set; }
        public bool IsDone { get; private set; }
        //-------------------------------
        private ShapeGroup shapeGroup;
        private RectTransform rect;
        private Image image;
        /// <summary>
        /// World-space pointer position from the previous pointer event, so each drag step moves
        /// the piece by the change rather than jumping it to the pointer.
        /// </summary>
        private Vector2 prevTouchPos;
        private Vector3 originPos;
        //-----------------------------
        public void Initialize (ShapeGroup group) {
            shapeGroup = group;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();
            if (rect != null) {
                // Captured once here, so ResetPos returns the piece to where it stood when the
                // level started.
                originPos = rect.position;
            }
        }
        private void UpdatePos (Vector2 offset) {
            if (rect != null) {
                // Stops a running return tween from ResetPos, so the tween does not pull against
                // the drag.
                rect.DOKill();
                var newVec = new Vector3(offset.x, offset.y, 0f);
                // The offset is added with a zero z, so depth is kept.
                rect.position += newVec;
            }
        }
        public void ResetPos () {
            IsDone = false;
            // Clears both ends of the goal link, so that goal can accept another piece.
            if (SnapGoal != null) {
                SnapGoal.SnapShape = null;
                SnapGoal = null;
            }
            if (rect != null) {
                rect.DOMove (originPos, 0.3f);
            }
        }
        void SnapToGoal (Goal targetgoal) {
            // A goal that already holds a piece rejects the drop, and this piece stays where it
            // was released.
            if (targetgoal.SnapShape != null) return;
            //--------------
            targetgoal.SnapShape = this;
            SnapGoal = targetgoal;
            // Sitting on a goal counts as done only when the indices match. For example, shape 2
            // on goal 2 is done, while shape 2 on goal 3 is snapped but not done.
            IsDone = ShapeIndex == targetgoal.GoalIndex;
            //--------------
            if (rect != null) {
                var newpos = targetgoal.GetPosition ();
                // Keeps the piece's own z, so only x and y move to the goal.
                newpos.z = rect.position.z;
                rect.position = newpos;
            }
            //--------------
            if (image != null) {
                image.DOKill ();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_BLUE, 0.5f);
            }
            //--
            if (shapeGroup != null) {
                // Must run after SnapGoal and IsDone are set, because the group reads both from
                // every piece.
                shapeGroup.CheckClear ();
            }
        }
        public void Success (float delay) {
            // ShapeGroup passes a delay that is staggered by index, so the pieces flash one after
            // another.
            Invoke (nameof (SuccessEvent), delay);
        }
        void SuccessEvent () {
            if (image != null) {
                image.DOKill();
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOColor(ColorController.Instance.COLOR_RED, 1f);
            }
        }
        public void ShowResult () {
            if (innerGroup != null) {
                // Passing true includes inactive children, so hidden parts are found and switched
                // on. The list also contains innerGroup itself.
                var all_rects = innerGroup.GetComponentsInChildren<RectTransform> (true);
                foreach (var r in all_rects) {
                    r.gameObject.SetActive (true);
                }
                innerGroup.DOScale (0.8f, 1f);
            }
        }
        void CollapseToGoal () {
            if (rect != null) {
                // A ray with zero direction only reports colliders that overlap the piece's
                // position.
                var hit2d = Physics2D.RaycastAll (rect.position, Vector2.zero);
                foreach (var hit in hit2d) {
                    // Only the first hit named "Goal" is used. If that object has no Goal
                    // component, the search still stops and nothing snaps.
                    if (hit.collider.name.Equals ("Goal")) {
                        var goal = hit.collider.GetComponent<Goal> ();
                        if (goal != null) {
                            SnapToGoal (goal);
                        }
                        break;
                    }
                }
            }
        }
        //--------------
        public void OnPointerDown(PointerEventData eventData) {
            // Runs before the done check, so even a finished piece is raised to the top when
            // pressed.
            transform.SetAsLastSibling();
            if (shapeGroup && shapeGroup.IsDone) return;
            // Picking up a snapped piece frees its goal and clears IsDone before the drag begins.
            if (SnapGoal != null) {
                SnapGoal.SnapShape = null;
                SnapGoal = null;
                IsDone = false;
            }
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
        public void OnPointerUp(PointerEventData eventData) {
            if (shapeGroup && shapeGroup.IsDone) return;
            CollapseToGoal();
        }
        public void OnDrag(PointerEventData eventData) {
            if (shapeGroup && shapeGroup.IsDone) return;
            var curPos = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position);
            var posOffset= curPos - prevTouchPos;
            UpdatePos(posOffset);
            // Stored for the next drag step's change in position.
            prevTouchPos = Camera.main.ScreenToWorldPoint(eventData.position);
        }
    }
}
