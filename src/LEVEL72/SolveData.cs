/*
 * Central hub for level 72 that initializes the balance group, blind, snap points and shapes. Each
 * time a shape snaps, it checks whether every shape sits on a matching point. A clear freezes and
 * recolours the shapes, plays the clear sound and, after half a second, starts the balance wobble.
 * The wobble's end raises the blind, and the blind's end reports the clear to MainLogic.
 */
using UnityEngine;

namespace LEVEL72
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private BalanceGroup balanceGroup;
        [SerializeField]
        private Blind blind;

        [SerializeField]
        private SnapPoint[] snapPointList;
        [SerializeField]
        private Shape[] shapeList;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (balanceGroup != null)
                balanceGroup.Initialize(this);

            if (blind != null)
                blind.Initialize(this);

            // Snap points must be set up before the shapes check for snaps, or GetPosition would
            // still lack its RectTransform.
            foreach(SnapPoint snap in snapPointList)
            {
                snap.Initialize();
            }

            foreach(Shape shape in shapeList)
            {
                shape.Initialize(this);
                // A shape placed on a snap point in the scene snaps at load; if every shape starts
                // on a matching point, the level clears at once.
                shape.CheckSnap();
            }
        }

        public void CheckClear()
        {
            if (IsAllShapeSuccess())
            {
                foreach (Shape shape in shapeList)
                {
                    shape.IsStatic = true;
                    shape.Success();
                }

                PlaySceneController.Instance.ClearSound();
                // 클리어!
                Invoke("ClearBalanceEvent", 0.5f);
            }
        }

        void ClearBalanceEvent()
        {
            if (balanceGroup != null)
                balanceGroup.ClearEvent();
        }

        public void ShowBlind()
        {
            if (blind != null)
                blind.ShowBlind();
        }

        bool IsAllShapeSuccess()
        {
            // With an empty shapeList this returns true.
            foreach(Shape shape in shapeList)
            {
                if (!shape.IsSuccess)
                    return false;
            }

            return true;
        }

        public void ClearEvent()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
