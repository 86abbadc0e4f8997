/*
 * One digit of a reel: Initialize shows Number in the slot's Text, and NumberGroup asks each slot
 * whether it is on the snap point and where it sits in world space.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LEVEL77
{
    public class NumberSlot : MonoBehaviour
    {
        public int Number;
        private RectTransform rect;
        private Text text;

        public void Initialize(NumberGroup group)
        {
            rect = GetComponent<RectTransform>();
            text = GetComponent<Text>();
            if(text != null){
                text.text = Number.ToString();
            }
        }

        public bool IsSnapToSnapPoint()
        {
            if(rect != null){
                // A zero-direction ray acts as a point test at the slot's world position, and hits
                // are matched by object name, so the snap point needs a 2D collider named
                // SnapPoint.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rect.position, Vector2.zero);

                foreach(RaycastHit2D hit in hits){
                    if(hit.collider.name.Equals("SnapPoint")){
                        return true;
                    }
                }
            }
            return false;
        }

        public Vector3 GetPosition()
        {
            if(rect != null){
                return rect.position;
            }
            return Vector3.zero;
        }
    }
}
