/*
 * A LEVEL10 goal marker whose Initialize takes the shared SolveData, as the level's other pieces
 * do.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL10
{
	public class Goal : MonoBehaviour
    {
        #region [Exposed Members]



        #endregion

        #region [Private Members]

        SolveData solveData;

        RectTransform rect;

        #endregion

        public void Initialize(SolveData solve)
        {
        }
    }
}
