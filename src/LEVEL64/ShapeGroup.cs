/*
 * Collects the Shape children and initializes them all before snapping any, so shapes placed on
 * dots in the scene start attached; ClearEvent passes the clear effect to every shape.
 */
using UnityEngine;

namespace LEVEL64
{
    public class ShapeGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Shape[] shapeList;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            shapeList = GetComponentsInChildren<Shape>();
            foreach (Shape shape in shapeList)
                shape.Initialize(this);

            foreach (Shape shape in shapeList)
                shape.SnapToDot();
        }

        public void ClearEvent()
        {
            foreach (Shape shape in shapeList)
                shape.ClearEvent();
        }
    }
}
