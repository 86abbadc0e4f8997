/*
 * Implements a tappable shape that needs a type-dependent number of taps. PointerDown ignores
 * finished shapes and otherwise hands the tap to ShapeGroup, which decides whether to count it.
 * IncreaseCount marks the shape done once its tap count reaches the need.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL30
{
    public class Shape : MonoBehaviour
    {
        public bool IsDone { get; set; }
        public int CurrentTouchCount { get; set; }

        [SerializeField] private SHAPETYPE shapeType;

        private ShapeGroup shapeGroup;

        public void Initialize(ShapeGroup group)
        {
            shapeGroup = group;
        }

        public void IncreaseCount()
        {
            CurrentTouchCount++;

            if (CurrentTouchCount >= GetNeedCount())
                IsDone = true;
        }

        /// <summary>
        /// Circle needs 1, triangle 3, square 4 and pentagon 5 taps. Any other type gives 0, so its
        /// first counted tap finishes it.
        /// </summary>
        public int GetNeedCount()
        {
            var count = 0;

            switch (shapeType)
            {
                case SHAPETYPE.CIRCLE:
                    count = 1;
                    break;
                case SHAPETYPE.TRIANGLE:
                    count = 3;
                    break;
                case SHAPETYPE.SQUARE:
                    count = 4;
                    break;
                case SHAPETYPE.PENTAGON:
                    count = 5;
                    break;
            }

            return count;
        }

        public void PointerDown(BaseEventData eventData)
        {
            if (IsDone)
                return;

            if (shapeGroup != null)
                shapeGroup.SelectShape(this);

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
