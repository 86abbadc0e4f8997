using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL50
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        [Header("[Game Data]")]
        [SerializeField] private Square square;
        [SerializeField] private List<GoalTrigger> goalTriggers;
        private MainLogic levelData;
        

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if (square != null)
            {
                square.Initialize(this);
            }

            if (goalTriggers != null)
            {
                for (int i = 0; i < goalTriggers.Count; i++)
                {
                    goalTriggers[i].Initialize();
                }
            }
        }

        public Vector2 GetParentSize()
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
        
        /// <summary>
        /// A snap needs a square that is not yet snapped and a goal that no other square occupies.
        /// </summary>
        public bool IsPossibleSnap(Square square, GoalTrigger goalTrigger)
        {
            return square != null && square.SnappedTrigger == null && goalTrigger != null && !goalTrigger.IsUsed;
        }
        /// <summary>
        /// With a single square, any snap clears the level; the snap happens before the clear
        /// event.
        /// </summary>
        public void CheckAllSnap()
        {
            if (square != null && square.SnappedTrigger != null)
            {
                square.SnapToGoal();
                levelData.ClearEvent();
            }
        }
    }
}
