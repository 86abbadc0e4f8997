/*
 * Initializes the Shape children and decides when the level is solved. After each drop, a Shape
 * calls CheckClear, which counts shapes linked on both sides.
 */
using UnityEngine;

namespace LEVEL58
{
    public class ShapeGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Shape[] shapeList;

        public void Initialize(SolveData solve)
        {
            solveData = solve;

            shapeList = GetComponentsInChildren<Shape>();

            foreach (Shape item in shapeList)
            {
                item.Initialize(this);
            }
        }

        public void UnCollapseAll()
        {
            // Unlinks both sides of every shape and re-enables all snap colliders.
            foreach (Shape item in shapeList)
            {
                item.UnCollapseBottom();
                item.UnCollapseTop();
            }
        }

        public void CheckClear()
        {
            if (IsClear())
            {
                // Every shape flashes, linked or not. This can repeat on later drops while solved,
                // but MainLogic reports the clear only once.
                foreach (Shape item in shapeList)
                {
                    item.Success();
                }

                if (solveData != null)
                {
                    solveData.ClearLevel();
                }
            }
        }

        private bool IsClear()
        {
            int count = 0;

            foreach (Shape item in shapeList)
            {
                if (item.BottomAttatchShape == null)
                    continue;
                if (item.TopAttatchShape == null)
                    continue;

                count++;
            }

            // Needs at least two shapes linked on both sides. Example: a stack of four has two
            // middle shapes and passes; a stack of three has one and does not.
            return count >= 2;
        }
    }
}
