/*
 * Connects the level-64 parts. Initialize sets up dots before shapes. DotGroup calls ClearLevel
 * when the board matches, which plays the shape and dot effects and tells MainLogic.
 */
using UnityEngine;

namespace LEVEL64
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Nodes]")]
        [SerializeField] private ShapeGroup shapeGroup;
        [SerializeField] private DotGroup dotGroup;
        
        private MainLogic levelData;
        
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            // Shapes snap during ShapeGroup.Initialize, and a dot forwards the clear check only
            // once it knows its group, so dots come first.
            if (dotGroup != null)
                dotGroup.Initialize(this);
            if (shapeGroup != null)
                shapeGroup.Initialize(this);
        }

        public void ClearLevel()
        {
            if (shapeGroup != null)
                shapeGroup.ClearEvent();
            if (dotGroup != null)
                dotGroup.ClearEvent();
            
            if (levelData != null)
                levelData.ClearEvent();
        }
        
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
