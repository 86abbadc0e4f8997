/*
 * Collects every Shape beneath it, including nested ones, and runs the finish once a join happens.
 * All shapes glide to one of two final points, and after two seconds each flashes and
 * SolveData.ClearEvent is called. The shape list is fixed at Initialize, so reparenting a shape
 * later does not change it.
 */
using UnityEngine;

namespace LEVEL34
{
    public class ShapeGroup : MonoBehaviour
    {
        [SerializeField]
        private RectTransform finalPoint1;
        [SerializeField]
        private RectTransform finalPoint2;

        private SolveData solveData;
        private Shape[] shapeList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            shapeList = GetComponentsInChildren<Shape>();

            foreach (var shape in shapeList)
            {
                shape.Initialize(this);
            }
        }

        public void SyncFinalPoint()
        {
            foreach(var shape in shapeList)
            {
                if(shape.ShapeType == SHAPETYPE.COMPLETE)
                {
                    // COMPLETE shapes go to the first point and all the rest to the second.
                    shape.SyncPos(finalPoint1.position);
                }
                else
                {
                    shape.SyncPos(finalPoint2.position);
                }
            }

            // Two seconds matches the SyncPos tween length, so the success flash starts as the
            // moves end.
            Invoke("SyncFinalPointDone", 2f);
        }

        private void SyncFinalPointDone()
        {
            foreach(var shape in shapeList)
            {
                shape.Success();
            }

            if (solveData != null)
            {
                solveData.ClearEvent();
            }
        }
    }
}
