/*
 * Initializes the GridCell children and reports whether every one is occupied, which SolveData
 * uses as the clear condition.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL57
{
    public class GridGroup : MonoBehaviour
    {
        private GridCell[] gridList;

        public void Initialize(SolveData solve)
        {
            gridList = GetComponentsInChildren<GridCell>();

            foreach (GridCell item in gridList)
            {
                item.Initialize(this);
            }
        }

        /// <summary>
        /// With no GridCell children the loop does nothing and this returns true.
        /// </summary>
        public bool IsAllGridUsed()
        {
            foreach (GridCell item in gridList)
            {
                if (!item.IsUsing)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
