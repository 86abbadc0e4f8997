/*
 * Makes the player finish one shape before tapping another. The first tap on a shape makes it the
 * processing shape. Tapping a different shape before it is done resets every shape. A finished
 * shape is hidden, and when all are done MainLogic.ClearLevel is called.
 */
using UnityEngine;

namespace LEVEL30
{
    public class ShapeGroup : MonoBehaviour
    {
        private Shape[] shapeList;

        private MainLogic levelData;

        private Shape processingShape;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            shapeList = GetComponentsInChildren<Shape>();

            foreach (var shape in shapeList)
                shape.Initialize(this);
        }

        /// <summary>
        /// For example, a triangle tapped twice counts 2 of 3. Tapping a square then resets all
        /// counts and clears the processing shape, and that square tap is not counted.
        /// </summary>
        public void SelectShape(Shape shape)
        {
            if (processingShape != null)
            {
                if (!processingShape.Equals(shape))
                {
                    ResetData();
                    processingShape = null;
                    return;
                }
            }
            else
                processingShape = shape;

            shape.IncreaseCount();

            if (shape.IsDone)
            {
                // Cleared so the next tap on any shape starts a new sequence.
                processingShape = null;
                shape.gameObject.SetActive(false);

                if (IsClearLevel())
                {
                    if (levelData != null)
                        levelData.ClearLevel();
                }
            }
        }

        /// <summary>
        /// Reactivates every shape with a zero count. processingShape is not cleared here, so the
        /// caller must clear it.
        /// </summary>
        public void ResetData()
        {
            foreach (var shape in shapeList)
            {
                shape.CurrentTouchCount = 0;
                shape.IsDone = false;
                shape.gameObject.SetActive(true);
            }
        }

        public bool IsClearLevel()
        {
            foreach (var shape in shapeList)
            {
                if (!shape.IsDone)
                    return false;
            }

            return true;
        }
    }
}
