/*
 * Initializes the ShapeGroup. When that group reports a solved arrangement, it records IsClear and
 * asks MainLogic to run its one-time clear.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL58
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private ShapeGroup shapeGroup;
        private MainLogic levelData;

        public bool IsClear { get; private set; }

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (shapeGroup != null)
            {
                shapeGroup.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            // Set before the MainLogic call and never reset.
            IsClear = true;

            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }


        public Vector2 GetParentSize()
        {
            // Throws if either guide is unassigned.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
